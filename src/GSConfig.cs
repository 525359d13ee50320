/*
 * Holds Google Play Games settings and helpers for a Unity scene: achievement and leaderboard IDs,
 * the sign-in state, and static calls that show achievements, leaderboards and saved-game
 * snapshots. Each show call first checks sign-in; if signed out, it records the pending view in a
 * GameConfigs2015 flag and starts authentication instead. On Start, a per-object collected-count
 * array is loaded from PlayerPrefsX, or seeded there with zeros.
 */
using UnityEngine;
using Facebook.Unity;
using System;
using Prime31;



public class GSConfig : MonoBehaviour
{
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	public static string[] Ach_all = new string[0];

	/// <summary>
	/// Set true by authenticationSucceededEvent and false by HandleAuthenticationFailedEvent.
	/// </summary>
	public static bool isSignG = false;


	private static GSConfig obj;
	//---------- Achievement Key

	public static int[] objCollectList=new int[18];

	public static int[] UnlockAchievementLevel = new int[]{ 5,10,20,40,50,75,90,101,125,150 };
	public static int[] UnlockAchievementPowerups = new int[]{ 50,75,50,5,75 };
	public static int[] UnlockAchievementUseBoosters = new int[]{ 1,3,4,1,4};
	private void Awake()
	{
		// Keeps the most recently awakened instance.
		obj = this;
	}
    // Use this for initialization
    void Start()
    {
		Debug.Log ("------- GSCOnfig start::" + objCollectList.Length);
		print ("------- GSCOnfig start 11::" + objCollectList.Length);
		// Only a non-empty stored array replaces the default, and it may differ in length from 18;
		// otherwise the 18 zeros are saved under the same key.
		if (PlayerPrefsX.GetIntArray ("objCollectedCount").Length > 0) {
			Debug.Log ("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray ("objCollectedCount"); 
		} else {
			Debug.Log ("--GSConfig don't have data");
			
			PlayerPrefsX.SetIntArray ("objCollectedCount", objCollectList);
		}
			print ("------- GSCOnfig start 22::" + objCollectList.Length);
	}

    // Update is called once per frame
    void Update()
	{
       
    }
	void OnDisable(){
	}
	void authenticationSucceededEvent(string param){
		// The player is now signed in
		isSignG = true;
	}
	void HandleAuthenticationFailedEvent( string param )
	{
		Debug.Log("Sign in failed GPG");
		isSignG = false;
	}
	/// <summary>
	/// Thresholds are cumulative and unlocks repeat on every call. For example, a TotalMoney of
	/// 65000 passes the first three checks, so ACH_1 to ACH_3 are unlocked again each time. Does
	/// nothing unless gameConfigs.ForMobile is true.
	/// </summary>
	public static void CheckAchievments(){
		if (gameConfigs.ForMobile) {
			if (PlayerPrefs.GetInt ("TotalMoney") >= 10000) {
				Prime31.PlayGameServices.unlockAchievement (ACH_1, true);
			}
			if (PlayerPrefs.GetInt ("TotalMoney") >= 30000) {
				Prime31.PlayGameServices.unlockAchievement (ACH_2, true);
			}
			if (PlayerPrefs.GetInt ("TotalMoney") >= 60000) {
				Prime31.PlayGameServices.unlockAchievement (ACH_3, true);
			}
			if (PlayerPrefs.GetInt ("TotalMoney") >= 80000) {
				Prime31.PlayGameServices.unlockAchievement (ACH_4, true);
			}
			if (PlayerPrefs.GetInt ("TotalMoney") >= 130000) {
				Prime31.PlayGameServices.unlockAchievement (ACH_5, true);
			}
		}
	}
	public static void ShowAchievements(){
		if (PlayGameServices.isSignedIn ()) {
			// Clearing the flag when already signed in stops a stale request from staying pending.
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			PlayGameServices.showAchievements ();
		} else {
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			PlayGameServices.authenticate ();
		}
	}
	public static void ShowLeaderBoard(){
		if (PlayGameServices.isSignedIn ()) {
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			PlayGameServices.showLeaderboard (LeaderBoardID);
		} else {
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			PlayGameServices.authenticate ();
		}
	}

	public static void checkResqueAndBlockersAchievements()
	{
	}

	public static void ShowSavedGames(){
		if (PlayGameServices.isSignedIn ()) {
			GameConfigs2015.ShowSavedGamessOnSignIn = false;
			PlayGameServices.showSnapshotList (5, "Saved Game Progress..", false, false);
			// Loads the same key that SaveMyDataSavedGames writes.
			PlayGameServices.loadSnapshot ("trainsimSavedKey");
		} else {
			GameConfigs2015.ShowSavedGamessOnSignIn = true;
			PlayGameServices.authenticate ();
		}
	}

	public static void SaveMyDataSavedGames(){
		// Missing keys default to 1, not 0.
		int bestDistance = PlayerPrefs.GetInt ("bestDistance", 1);
		int totalCoins = PlayerPrefs.GetInt ("totalCoins", 1);
		int totalGems = PlayerPrefs.GetInt ("totalGems", 1);
		// Fields are joined with underscores, so 250, 40 and 3 become "250_40_3" before UTF-8
		// encoding.
		string saveData = bestDistance + "_" + totalCoins + "_" + totalGems;
		byte[] saveBytes = System.Text.Encoding.UTF8.GetBytes (saveData);
		string description = bestDistance + " Best Distance, " + totalCoins + " Coins, " + totalGems + " Total Gems";
		// When snapshots conflict, the most recently modified one is kept.
		PlayGameServices.saveSnapshot ("trainsimSavedKey", true, saveBytes, description, GPGSnapshotConflictPolicy.MostRecentlyModified);
	}
}
