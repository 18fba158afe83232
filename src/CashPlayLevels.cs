/*
 * The layouts of a cash-play run in order, each "<Difficulty> <n>" with n a 1-based index into
 * CreateScript's EasyLevel, MediumLevel or HardLevel (n is 1 to 3). CreateScript wraps back to
 * entry 489 at the end, so there are 500: four SuperEasy, twelve Easy, then Medium, and from entry
 * 100 on Medium and Hard by turns.
 */
public class CashPlayLevels
{
	public string[] arrLevel = new string[500];

	public CashPlayLevels()
	{
		for (int i = 0; i < arrLevel.Length; i++)
		{
			string level = i < 4 ? "SuperEasy" : i < 16 ? "Easy" : i < 100 || i % 2 == 0 ? "Medium" : "Hard";
			arrLevel[i] = level + " " + (i % 3 + 1);
		}
	}
}
