// The delegate types of MovementScript's static events.
public class EventManager
{
	public delegate void PlayerHitEvent();

	public delegate void DeactivateObj();
}
