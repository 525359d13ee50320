/*
 * Drives the LevelComplete screen with a handed-in level, stars and xp, and reads the results from
 * PlayerPrefs and the console log. It covers the reward and saved progress, star-scaled rewards,
 * keeping the best stars, the free gift, rating, navigation and sharing.
 */
using UnityEngine;
using Xunit;

public class LevelCompleteTests : ScreenTest
{
	static int Money => PlayerPrefs.GetInt("TotalMoney");

	[Fact]
	public void ResultsPayTheRewardAndSaveTheProgress()
	{
		// At 0.6 s the reward and the saves are done but only the first star is showing; the other
		// two stars and the LEVELFAIL ad page follow within the next 0.8 s.
		var complete = Open<LevelComplete>(0.6f, 1, 3, 420);
		Assert.Equal(1000, Money);
		Assert.Equal((": 1000", ": 420"), (complete.RewardText.text, complete.XPText.text));
		Assert.Contains("gets score 1000", Log);
		Assert.Equal(3, PlayerPrefsX.GetIntArray("StarsSaved")[0]);
		// Loader writes LevelsUnlocked as 1 when it is missing, so finishing level 1 raises it to
		// 2.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(new[] { true, false, false }, complete.Stars.Take(3).Select(s => s.activeSelf));
		Assert.DoesNotContain("Ad page LEVELFAIL", Log);
		Host.Run(0.8f);
		Assert.All(complete.Stars.Take(3), s => Assert.True(s.activeSelf));
		Assert.Contains("Ad page LEVELFAIL runs", Log);
		var music = BGSoundManager.instance.Sources[0];
		Assert.Equal(("LevelCompleteMusic", false), (music.clip.name, music.loop));
	}

	/// <summary>
	/// Fewer stars pay less, fractions are dropped, and zero stars still pay 333.
	/// </summary>
	[Theory, InlineData(3, 1000), InlineData(2, 750), InlineData(1, 500), InlineData(0, 333)]
	public void RewardIsScaledByStarsAndTruncated(int stars, int reward)
	{
		Open<LevelComplete>(0.1f, 1, stars);
		Assert.Equal(reward, Money);
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsTheBestStarsAndUnlocksNothing()
	{
		// Level 1 already has 2 stars and 3 levels are unlocked, so a 1-star replay must change
		// neither value.
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		PlayerPrefsX.SetIntArray("StarsSaved", new[] { 2, 0, 0 });
		Open<LevelComplete>(0.1f, 1, 1);
		Assert.Equal(new[] { 2, 0, 0 }, PlayerPrefsX.GetIntArray("StarsSaved"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void FreeGiftAdds500AndHides()
	{
		// The gift adds 500 to the 1000 level reward.
		var complete = Open<LevelComplete>();
		Press(complete, "CloseFreeGift");
		Assert.Equal(1500, Money);
		Assert.False(complete.FreeGift.activeSelf);
	}

	[Fact]
	public void RatingPaysOpensTheStorePageAndIsRemembered()
	{
		var complete = Open<LevelComplete>();
		Press(complete, "Rate");
		// Rating adds 1000 on top of the 1000 reward, and a toast announces it.
		Assert.Equal(2000, Money);
		Assert.Contains("The phone opens market://details?id=com.example.trainsimulatorgame", Log);
		Assert.Contains("Toast: Congratulations! 1000 Cash", Log);
		Assert.True(PlayerPrefs.HasKey("Rate") && !complete.RatePanel.activeSelf);
		Press(complete, "CloseRate");
		Assert.Equal("TrainSelection", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelAsksForARatingAtLevelTenUntilRated()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 10);
		// Runs one second at level 10. NextLevel then opens the rating panel and stays on this
		// scene until Rate has stored its key.
		var complete = Open<LevelComplete>(1, 10);
		Press(complete, "NextLevel");
		Assert.True(complete.RatePanel.activeSelf);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Press(complete, "Rate");
		Press(complete, "NextLevel");
		Assert.Equal("TrainSelection", Application.loadedLevelName);
		Press(Open<LevelComplete>(), "GoHome");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ShareSharesTheResult()
	{
		Press(Open<LevelComplete>(1, 4, 2), "Share");
		Assert.Contains("I completed level 4 with 2 stars", Log);
	}
}
