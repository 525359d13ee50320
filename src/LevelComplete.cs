/*
 * Runs the level-complete screen. On Start it reads the finished level's stars, XP and level
 * number from TrainController, scales that level's cash reward by stars, adds it to the saved
 * total and submits it as a leaderboard score. It also saves the best stars, unlocks the next
 * level in PlayerPrefs, then animates stars and buttons. Button handlers go to other scenes or
 * grant cash for the gift or rating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Prime31;

/// <summary>
/// Money needs one entry per level, indexed by level minus one; Stars needs at least as many
/// entries as stars earned.
/// </summary>
public class LevelComplete : MonoBehaviour {
	public GameObject[] Stars;
	private int starsCollected=0;
	private int XP;
	int curLevel=3;
	public Text XPText;
	public Text RewardText;
	public int[] StarsArray = new int[50];
	public GameObject[] AllButtons;
	int LevelsUnlocked=0;
	public int[] Money;
	public GameObject FreeGift;
	public GameObject RatePanel;
	public GameObject RateChild;
	public GameObject RateBtn;
	
	public void Share()
	{
		FBMainMenu.Instance.ShareNew();
	}
	public void mGames()
	{
		Application.OpenURL("market://search?q=pub:Example Games Studio");

	}
	public void ShowAd()
	{
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,2);
		}
	}
	// Use this for initialization
	void Start () {
	
		BGSoundManager.instance.ChangeBGMusic (2,false);
		Invoke("ShowAd",0.75f);


		if(BGSoundManager.instance)
		{
			BGSoundManager.instance.Sources[0].Play();
			BGSoundManager.instance.Sources[1].Stop();
		}
		LevelsUnlocked=PlayerPrefs.GetInt("LevelsUnlocked");
		starsCollected=TrainController.instance.LevelStars;
		XP=TrainController.instance.TotalXP;
		curLevel=TrainController.instance.CurLevel;
		Debug.Log("CL: "+curLevel+"UL: "+ PlayerPrefs.GetInt("LevelsUnlocked"));

		// 3 or more stars keeps the full Money entry, 2 gives 75%, 1 gives 50% and 0 about a
		// third, truncated; e.g. 1000 at 2 stars becomes 750, stored back into the array.
		if(starsCollected>=3)
		{
			Money[curLevel-1]=Money[curLevel-1];
		}
		if(starsCollected==2)
		{
			Money[curLevel-1]=(int)((Money[curLevel-1])*(0.75f));
		}
		if(starsCollected==1)
		{
			Money[curLevel-1]=(int)((Money[curLevel-1])*(0.50f));
		}
		if(starsCollected==0)
		{
			Money[curLevel-1]=(int)((Money[curLevel-1])*(0.333333333f));
		}

		PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+Money[curLevel-1]);
		PlayGameServices.submitScore(GSConfig.LeaderBoardID, Money[curLevel-1], string.Empty);

		StarsArray = PlayerPrefsX.GetIntArray ("StarsSaved");

		// Keeps only the best star count per level, so a worse replay never lowers it.
		if (StarsArray [curLevel - 1] < starsCollected) {
			StarsArray [curLevel - 1] = starsCollected;
		}

		PlayerPrefsX.SetIntArray ("StarsSaved", StarsArray);
		// Only finishing the newest unlocked level unlocks the next one.
		if(curLevel==LevelsUnlocked)
		{
			Debug.Log("Increase Level");
			PlayerPrefs.SetInt("LevelsUnlocked",curLevel+1);

		}
		StartCoroutine(ShowStars(starsCollected));
		XPText.text=": "+XP.ToString();
		RewardText.text=": "+Money[curLevel-1].ToString();
		for (int i=0;i<AllButtons.Length;i++)
		{
			iTween.ScaleFrom(AllButtons[i],iTween.Hash("x",0.4f,"time",1f,"easetype", iTween.EaseType.easeOutElastic));
		}
		
		
		GSConfig.CheckAchievments();
	}
	/// <summary>
	/// After half a second, shows each earned star in turn with a pop animation, 0.3 seconds apart.
	/// </summary>
	IEnumerator ShowStars(int stars)
	{
		yield return new WaitForSeconds(0.5f);
		for(int i=0;i<stars;i++)
		{
			Stars[i].SetActive(true);
			iTween.ScaleFrom(Stars[i],iTween.Hash("x",1.5f,"time",0.2f,"easetype", iTween.EaseType.easeOutQuad));
			yield return new WaitForSeconds(0.3f);
		}

	}
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			WebViewExit._instance.ShowExit();
		}
	}

	public void CloseFreeGift()
	{
		PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+500);
		FreeGift.SetActive(false);
	}
	public void GoHome()
	{
		Application.LoadLevel("Menu");
	}

	public void CloseRate()
	{
		RatePanel.SetActive(false);
		Application.LoadLevel("TrainSelection");
	}

	public void NextLevel()
	{
		// The rate prompt appears only when exactly ten levels are unlocked and the Rate key is
		// unset.
		if(LevelsUnlocked == 10 && !PlayerPrefs.HasKey("Rate"))
		{
			RatePanel.SetActive(true);
		}
		else
		{
			Application.LoadLevel("TrainSelection");
		}
	}

	public void Rate()
	{
		RatePanel.SetActive(false);
		// Setting the Rate key keeps NextLevel from showing the prompt again.
		PlayerPrefs.SetInt("Rate",1);
		PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+1000);
		Application.OpenURL("market://details?id=com.example.trainsimulatorgame");
		gameConfigs.mee.jarToast ("Congratulations! 1000 Cash added succesfully.");
	}
}
