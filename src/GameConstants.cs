// The signed-in Facebook player's details (FaceBookAPI fills them) and the number of games started.
public class GameConstants
{
	public static string Name = string.Empty;
	public static string Fb_id = string.Empty;
	public static string Email = string.Empty;
	public static string Picture = string.Empty;
	public static int Gamecount;
}
