/*
 * Checks GSConfig through the screens that load it. Money achievements unlock on level completion
 * according to the TotalMoney total. The objCollectedCount array defaults to eighteen zeros and is
 * read back on the next load. Saved games written while signed out are shown after the sign-in
 * that showing them starts.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class GSConfigTests : ScreenTest
{
	[Theory, InlineData(9999, 0), InlineData(10000, 1), InlineData(30000, 2), InlineData(60000, 3), InlineData(80000, 4), InlineData(130000, 5)]
	public void MoneyAchievementsUnlockAtTheirThresholds(int money, int unlocked)
	{
		// Sets TotalMoney 1000 below the tested amount, so the level reward of 1000 brings it to
		// money: for example, 8999 + 1000 = 9999 unlocks no achievement.
		PlayerPrefs.SetInt("TotalMoney", money - 1000);
		Open<LevelComplete>(0.1f);
		for (int i = 1; i <= 5; i++)
			Assert.Equal(i <= unlocked, Log.Contains("unlocks YOUR_ACHIEVEMENT_ID_" + i));
	}

	[Fact]
	public void CollectedCountsAreSavedOrLoaded()
	{
		Open<Menu>(0.1f);
		Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));
		PlayerPrefsX.SetIntArray("objCollectedCount", new[] { 4, 5 });
		Open<Menu>(0.1f);
		Assert.Equal(new[] { 4, 5 }, GSConfig.objCollectList);
	}

	[Fact]
	public void SavedGamesAreSavedWithDefaultsAndShownOnceSignedIn()
	{
		var menu = Open<Menu>(0.1f);
		Press(menu, "GPlusSignOut");
		PlayerPrefs.SetInt("bestDistance", 250);
		Press(menu, "GSConfig.SaveMyDataSavedGames");
		Press(menu, "GSConfig.ShowSavedGames");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Contains("shows the saved games", Log);
		Assert.Contains("loads trainsimSavedKey: 250_1_1", Log);
		Assert.False(GameConfigs2015.ShowSavedGamessOnSignIn);
	}
}
