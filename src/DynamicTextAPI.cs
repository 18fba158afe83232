// Server-tunable gameplay numbers. Nothing fetches them here, so each stays 0 and the scripts use
// their own defaults.
public class DynamicTextAPI
{
	public class GamePlayPoints
	{
		public int def_revives;
		public int pof_10revives;
		public int pof_40revives;
		public int pof_80revives;
		public int pof_150revives;
	}

	public static GamePlayPoints tygagameplaypoints = new GamePlayPoints();
}
