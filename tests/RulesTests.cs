// The rules the game rests on, through its own classes on the scene's GameManager:
// ScoreManager's best score and counters, MissionManager's resets (coins and health bars are tested in a run),
// PurchaseStoreScript's guard on upgrades (the shop buys them), and SimpleJSON's array.
using System.IO;
using SimpleJSON;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test calls the GameManager's components directly on the freshly loaded scene, without
/// playing a run, and checks return values, counters and PlayerPrefs; SimpleJSON is tested on its
/// own. GameTest's constructor resets the host and the prefs before each test, and its Dispose
/// fails a test that raised a script error.
/// </summary>
public class RulesTests : GameTest
{
	static T Manager<T>() where T : Component => Find("GameManager").GetComponent<T>();

	[Fact]
	public void TheBestScoreOnlyRises()
	{
		Score.SaveScores(300);
		// A lower score leaves the saved best at 300.
		Score.SaveScores(120);
		Assert.Equal(300, Score.GetScore());
	}

	[Fact]
	public void CountersAddWhatIsAssignedAndTheFirstLevelsRewardResetsItsCounters()
	{
		Score.TotalJumpOvers = 1;
		// The setter adds to the total: assigning 1 and then 19 gives 20.
		Score.TotalJumpOvers = 19;
		Score.TotalLetterCount = 3;
		Score.TotalRollDowns = 2;
		Score.TotalPowerCollected++;
		Assert.Equal(20, Score.TotalJumpOvers);
		Assert.Equal(3, Score.letterInSingleRun);
		Assert.Equal(1, Score.TotalPowerCollected);

		Score.SetCoins(100);
		// With 100 coins the first level completes: level 1, 100 + 50 reward = 150 coins, letter
		// and roll-down counters reset, jump-overs kept.
		Manager<MissionManager>().ManageMission();
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(150, Score.GetCoins());
		Assert.Equal(0, Score.TotalLetterCount);
		Assert.Equal(0, Score.TotalRollDowns);
		Assert.Equal(20, Score.TotalJumpOvers);
	}

	[Fact]
	public void UpgradesNeedMoreThanTwoCoinsEvenWhenFreeWhileOtherPurchasesDoNot()
	{
		PurchaseStoreScript store = Manager<PurchaseStoreScript>();
		Score.SetCoins(2);
		// Free upgrades still return 0 at two coins and raise no level, while an ordinary 2-coin
		// purchase empties the wallet.
		Assert.Equal(0, store.DeductCoinsCopter(0));
		Assert.Equal(0, store.DeductCoins2X(0));
		Assert.Equal(0, store.GetCopterTimeLevel() + store.Get2XLevel());
		Assert.Equal(1, store.DeductCoins(2));
		Assert.Equal(0, Score.GetCoins());
	}

	[Fact]
	public void JsonArrayWritesTextAndBinaryIndexesAndRemoves()
	{
		JSONArray array = new JSONArray();
		JSONArray first = new JSONArray(), second = new JSONArray();
		// Index -1 appends, Add ignores its key, and reading past the end gives a lazy creator.
		array[-1] = first;
		array.Add("a key arrays ignore", second);
		Assert.Equal(2, array.Count);
		Assert.Same(second, array[1]);
		Assert.IsType<JSONLazyCreator>(array[2]);
		Assert.Equal("[ [  ], [  ] ]", array.ToString());
		Assert.Equal("[ \n   [ \n   ], \n   [ \n   ]\n]", array.ToString(""));

		MemoryStream stream = new MemoryStream();
		array.Serialize(new BinaryWriter(stream));
		Assert.Equal(new byte[] { 1, 2, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0 }, stream.ToArray());

		Assert.Null(array.Remove(5));
		Assert.Same(first, array.Remove(0));
		// Removing by node returns the node even once it is gone, and the count stays 1.
		Assert.Same(first, array.Remove(first));
		Assert.Equal(1, array.Count);
		Assert.Same(second, array[0]);
	}
}
