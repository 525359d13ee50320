/*
 * Tests drive the TrainSelection screen through the base class's Open and Press, seeding
 * PlayerPrefs before opening and then checking saved keys, label texts and which objects are
 * active. Trains are numbered 1 to 6: selection.index is 1-based, while the AllTrains, AllSpecs
 * and AllTitles arrays are 0-based. A TrainStatusN key set to 1 marks train N as unlocked.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class TrainSelectionTests : ScreenTest
{
	/// <summary>
	/// Returns each object's activeSelf flag in array order, so one expected array can check the
	/// visibility of a whole set.
	/// </summary>
	static bool[] Shown(GameObject[] objects) => objects.Select(o => o.activeSelf).ToArray();

	[Fact]
	public void OpeningShowsTheSavedTrainAndTheUnlockPopupOnce()
	{
		// Exactly 3 unlocked levels is the case that shows the popup; the next test shows that 4
		// does not.
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		PlayerPrefs.SetInt("TotalMoney", 1234);
		// Train 3 has no TrainStatus3 key, so it opens as a locked train that must be bought for
		// 3000.
		PlayerPrefs.SetInt("SelTrain", 3);
		var selection = Open<TrainSelection>();
		var music = BGSoundManager.instance.Sources[0];
		Assert.Equal(("TrainSelectionMusic", true), (music.clip.name, music.loop));
		Assert.True(Advertisement.isInitialized);
		Assert.True(selection.UnlcokTrainsPopup.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TrainStatus1"));
		Assert.Equal(3, selection.index);
		// Index 3 maps to AllTrains[2].
		Assert.True(selection.AllTrains[2].activeSelf && selection.Buy.gameObject.activeSelf);
		Assert.Equal("3000", selection.PriceText.text);
		Assert.Equal("1234", selection.MoneyAvailText.text);
		// A second Open in the same test reuses whatever prefs the first one saved, and the popup
		// stays hidden.
		Assert.False(Open<TrainSelection>().UnlcokTrainsPopup.activeSelf);
	}

	[Fact]
	public void PopupNeedsExactlyThreeLevelsAndTrainOneIsTheDefault()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 4);
		var selection = Open<TrainSelection>();
		Assert.False(selection.UnlcokTrainsPopup.activeSelf);
		// No SelTrain was seeded, so opening saves train 1.
		Assert.Equal(1, PlayerPrefs.GetInt("SelTrain"));
		Assert.True(selection.Play.gameObject.activeSelf);
	}

	[Fact]
	public void BrowsingStaysWithinSixTrainsAndTrainTwoIsShareOnly()
	{
		var selection = Open<TrainSelection>();
		// At index 1, Prev leaves the index unchanged.
		Press(selection, "Prev");
		Assert.Equal(1, selection.index);
		Assert.False(selection.Prevbtn.activeSelf);
		Press(selection, "Next");
		Assert.True(selection.ShareToUnlock.activeSelf);
		Assert.False(selection.Buy.gameObject.activeSelf || selection.PriceParent.activeSelf || selection.Play.gameObject.activeSelf);
		// Right after switching, the specs panel is at scale 0.5, and it reaches 0.8 after 0.6
		// seconds of run time.
		Assert.Equal(0.5f, selection.AllSpecs[1].transform.localScale.x);
		Host.Run(0.6f);
		Assert.Equal(0.8f, selection.AllSpecs[1].transform.localScale.x);
		// Starting from 2, five presses would reach 7, but the index stops at 6.
		for (int i = 0; i < 5; i++)
			Press(selection, "Next");
		Assert.Equal(6, selection.index);
		Assert.False(selection.Nextbtn.activeSelf);
		var onlySixth = new[] { false, false, false, false, false, true };
		Assert.Equal(onlySixth, Shown(selection.AllTrains));
		Assert.Equal(onlySixth, Shown(selection.AllSpecs));
		Assert.Equal(onlySixth, Shown(selection.AllTitles));
		Assert.True(selection.Buy.gameObject.activeSelf && !selection.ShareToUnlock.activeSelf);
		Assert.Equal("15000", selection.PriceText.text);
	}

	[Fact]
	public void LessThanThePriceOpensTheStoreAndExactlyThePriceBuys()
	{
		// 2999 is one below train 3's price of 3000.
		PlayerPrefs.SetInt("TotalMoney", 2999);
		var selection = Open<TrainSelection>();
		Press(selection, "Next");
		Press(selection, "Next");
		Press(selection, "BuyTrain");
		Assert.True(selection.StorePanel.activeSelf && selection.StorePanelMask.activeSelf);
		Assert.Equal(0.2f, selection.StorePanel.transform.localScale.x);
		Assert.Equal(2999, PlayerPrefs.GetInt("TotalMoney"));
		Assert.False(PlayerPrefs.HasKey("TrainStatus3"));
		// The prefs are changed while the screen is open, and the next purchase reads the new
		// balance.
		PlayerPrefs.SetInt("TotalMoney", 3000);
		Press(selection, "BuyTrain");
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("TotalMoney"), PlayerPrefs.GetInt("TrainStatus3")));
		Assert.True(selection.Play.gameObject.activeSelf);
		Assert.Equal("0", selection.MoneyAvailText.text);
	}

	[Fact]
	public void ContinueTakesAnUnlockedTrainOnly()
	{
		PlayerPrefs.SetInt("TrainStatus3", 1);
		var selection = Open<TrainSelection>();
		Press(selection, "Next");
		// Train 2 is still locked, so the screen stays loaded and SelTrain keeps 1.
		Press(selection, "Continue");
		Assert.Equal(("TrainSelection", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("SelTrain")));
		Press(selection, "Next");
		Press(selection, "Continue");
		Assert.Equal(("LevelSelection", 3), (Application.loadedLevelName, PlayerPrefs.GetInt("SelTrain")));
	}

	[Fact]
	public void WatchedVideoPaysAndTheNextOneMustLoadFirst()
	{
		var selection = Open<TrainSelection>();
		Press(selection, "WatchVideo");
		// Only the first press pays 500; the second only shows the wait toast.
		Press(selection, "WatchVideo");
		Assert.Equal(500, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal("500", selection.MoneyAvailText.text);
		Assert.Contains("Toast: Congratulations! 500 Cash", Log);
		Assert.Contains("Toast: Video is getting ready, please wait", Log);
	}

	[Fact]
	public void SharingUnlocksTrainTwo()
	{
		var selection = Open<TrainSelection>();
		Press(selection, "Next");
		Press(selection, "Share");
		Assert.Equal(1, PlayerPrefs.GetInt("TrainStatus2"));
		Assert.True(selection.Play.gameObject.activeSelf && !selection.ShareToUnlock.activeSelf);
	}

	[Fact]
	public void BuyAllTrainsUnlocksTrainsTwoToSixOnlyWhenPaid()
	{
		var selection = Open<TrainSelection>();
		// The unpaid request is logged but unlocks nothing; the paid flag makes the next purchase
		// go through. Range(2, 5) covers trains 2 to 6.
		Press(selection, "BuyAllTrains");
		Assert.Contains("buy unlock_all_trains", Log);
		Assert.All(Enumerable.Range(2, 5), i => Assert.False(PlayerPrefs.HasKey("TrainStatus" + i)));
		GoogleIAB.nextPurchasePaid = true;
		Press(selection, "BuyAllTrains");
		Assert.All(Enumerable.Range(2, 5), i => Assert.Equal(1, PlayerPrefs.GetInt("TrainStatus" + i)));
	}

	[Fact]
	public void PopupClosesAndMenuLoads()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		var selection = Open<TrainSelection>();
		Press(selection, "CloseTrainsUnlockPop");
		Assert.False(selection.UnlcokTrainsPopup.activeSelf);
		Press(selection, "GoToMenu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
