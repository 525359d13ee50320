/*
 * Shares the game's store link on Facebook. ShareNew describes the level and stars last handed to
 * TrainController.instance. ShareLevelCompleteNormal passes a callback: when the share is neither
 * cancelled nor failed, it sets TrainStatus2 to 1 and makes the train selection screen recheck its
 * locks.
 */
using UnityEngine;
using Facebook.Unity;
using System;

public class FBMainMenu : MonoBehaviour {
	public static FBMainMenu Instance;
	public string GameURL = "market://details?id=com.example.trainsimulatorgame";

	void Awake()
	{
		Instance = this;
	}

	// Shares the level just completed.
	public void ShareNew()
	{
		// This needs a TrainController in the scene, and Loader adds one only for LevelComplete.
		TrainController result = TrainController.instance;
		FB.ShareLink(new Uri(GameURL), "Train Simulator", "I completed level " + result.CurLevel + " with " + result.LevelStars + " stars!");
	}

	// A completed share unlocks train 2 on the train selection screen.
	public void ShareLevelCompleteNormal()
	{
		FB.ShareLink(new Uri(GameURL), "Train Simulator", "Drive trains with me!", null, ShareUnlocksTrain2);
	}

	void ShareUnlocksTrain2(IShareResult result)
	{
		if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
		{
			return;
		}
		PlayerPrefs.SetInt("TrainStatus2", 1);
		TrainSelection.instance.CheckLocks();
	}
}
