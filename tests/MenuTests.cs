/*
 * Drives the screens through Loader and Host and checks the results by object state and by the
 * console log. It covers music, ad setup, Play Games sign-in on first launch, the intro animation
 * of the buttons, the settings and exit pages, the back key on each screen, and the fade before a
 * scene change.
 */
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : ScreenTest
{
	[Fact]
	public void OpeningPlaysMusicSignsInAndAnimatesTheMenu()
	{
		var menu = (Menu)Loader.Load("Menu");
		// Starts the sounds source so the test can see that opening the menu stops it.
		BGSoundManager.instance.Sources[1].Play();
		Host.Run(1);
		var music = BGSoundManager.instance.Sources[0];
		Assert.Equal(("MenuMusic", true, true), (music.clip.name, music.loop, music.isPlaying));
		Assert.False(BGSoundManager.instance.Sources[1].isPlaying);
		Assert.True(Advertisement.isInitialized);
		Assert.Equal(1, PlayerPrefs.GetInt("CheckGplusForFirst"));
		Assert.Equal("SIGN OUT", menu.GPlusText.text);
		Assert.True(menu.Gsignout.activeSelf && !menu.Gsignin.activeSelf);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains("Ad page MENU runs", Log);
		Assert.Contains("The +1 buttons show", Log);
		// After 1 s the menu buttons sit at y -8 and the mini buttons at scale 0; by 4.1 s their
		// tweens have ended at y 0 and scale 1.
		Assert.All(menu.MenuButtons, b => Assert.Equal(-8, b.position.y));
		Assert.All(menu.miniButtons, b => Assert.Equal(0, b.localScale.x));
		Host.Run(3.1f);
		Assert.All(menu.MenuButtons, b => Assert.Equal(0, b.position.y));
		Assert.All(menu.miniButtons, b => Assert.Equal(1, b.localScale.x));
		Assert.Equal(0, SceneFader.instance.FadeImage.color.a);
	}

	[Fact]
	public void SignInStartsOnTheFirstLaunchOnly()
	{
		// After this first launch CheckGplusForFirst is 1, so the reopened menu must not sign in
		// again.
		Press(Open<Menu>(), "GPlusSignOut");
		var menu = Open<Menu>(2);
		Assert.False(PlayGameServices.isSignedIn());
		Assert.Equal("SIGN IN", menu.GPlusText.text);
	}

	[Fact]
	public void SignInButtonTogglesAndSignOutSignsOut()
	{
		var menu = Open<Menu>();
		Press(menu, "GPlusSignIn");
		// Pressed while signed in, the button signs out, and that is checked after 1.1 s; pressed
		// again, it signs in and the text changes at once.
		Host.Run(1.1f);
		Assert.Equal("SIGN IN", menu.GPlusText.text);
		Assert.True(menu.Gsignin.activeSelf && !menu.Gsignout.activeSelf);
		Press(menu, "GPlusSignIn");
		Assert.Equal("SIGN OUT", menu.GPlusText.text);
		Press(menu, "GPlusSignOut");
		Host.Run(1.1f);
		Assert.False(PlayGameServices.isSignedIn());
		Assert.Equal("SIGN IN", menu.GPlusText.text);
	}

	[Fact]
	public void OverlaysOpenWhenSignedInOrOnceSignInSucceeds()
	{
		var menu = Open<Menu>();
		Press(menu, "Achievment");
		Assert.Contains("opens the achievements", Log);
		Press(menu, "GPlusSignOut");
		// While signed out, LeaderBoard signs in first and opens the leaderboard only after the
		// success event; both pending flags end up cleared.
		Press(menu, "LeaderBoard");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.True(Log.IndexOf("opens the leaderboard") > Log.LastIndexOf("Play Games: signed in"));
		Assert.False(GameConfigs2015.ShowAchievementsOnSignIn || GameConfigs2015.ShowLeaderBoardsOnSignIn);
	}

	[Fact]
	public void MoreGamesOpensTheStoreSearch()
	{
		Press(Open<Menu>(), "mGames");
		Press(Open<LevelComplete>(), "mGames");
		// The store search opens once on each screen, two times in all.
		Assert.Equal(2, Log.Split("The phone opens market://search").Length - 1);
	}

	[Fact]
	public void SettingsShowAndTheBackKeyClosesThem()
	{
		var menu = Open<Menu>();
		// Act converts the text after the equals sign to the method's bool parameter.
		Press(menu, "ShowSettings=true");
		Assert.True(menu.SettingsPanel.activeSelf && !menu.AllButns.activeSelf);
		Press(menu, "Escape");
		// The pressed key takes effect on the next frame, so frames must run before the check.
		Host.Run(0.1f);
		Assert.True(!menu.SettingsPanel.activeSelf && menu.AllButns.activeSelf);
		Assert.Contains("The exit page shows", Log);
	}

	[Theory, InlineData("Menu"), InlineData("TrainSelection"), InlineData("LevelComplete")]
	public void BackKeyShowsTheExitPage(string screen)
	{
		Loader.Load(screen);
		Host.Run(1);
		Host.Press(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.Contains("The exit page shows", Log);
	}

	[Fact]
	public void ExitPageClosesBackToTheMenuOrQuits()
	{
		var menu = Open<Menu>();
		Press(menu, "HideMenu");
		Assert.False(menu.TitleCam.activeSelf || menu.AllButns.activeSelf);
		Press(menu, "closeExit");
		Assert.True(menu.TitleCam.activeSelf && menu.AllButns.activeSelf);
		Assert.Equal(0, menu.ExitPage.transform.localScale.x);
		Press(menu, "Quit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void PlayFadesOutThenLoadsTrainSelection()
	{
		var menu = Open<Menu>();
		Press(menu, "Play");
		// At 0.9 s the fade image is past half opacity and the scene is unchanged; by 1.1 s
		// TrainSelection has loaded.
		Host.Run(0.9f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(SceneFader.instance.FadeImage.color.a > 0.5f);
		Host.Run(0.2f);
		Assert.Equal("TrainSelection", Application.loadedLevelName);
		Press(Open<Menu>(), "ShowStore");
		// Store is not one of Loader's screens, so only the scene name is checked.
		Assert.Equal("Store", Application.loadedLevelName);
	}
}
