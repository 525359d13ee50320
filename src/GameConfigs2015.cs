public class GameConfigs2015 {
	// Set when a Play Games overlay was asked for while signed out, so it opens once sign-in succeeds.
	public static bool ShowAchievementsOnSignIn = false;
	public static bool ShowLeaderBoardsOnSignIn = false;
	public static bool ShowSavedGamessOnSignIn = false;
}
