/*
 * Drives a train-selection screen: a 1-based index picks which of six trains, spec panels and
 * titles is shown, and CheckLocks redraws the view from PlayerPrefs whenever the index or
 * ownership changes. Ownership is stored per train as "TrainStatus" plus the index (1 owned, 0
 * not), money as "TotalMoney" and the chosen train as "SelTrain". Start marks train 1 owned and
 * restores the saved choice before its first CheckLocks. BuyTrain, Next and Prev change state and
 * then call CheckLocks, and Continue saves the choice only for an owned train.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class TrainSelection : MonoBehaviour{
	/// <summary>
	/// Train on display, from 1 to 6; every array is read at index - 1, so it must stay in that
	/// range.
	/// </summary>
	public int index;
	public int SelTrain;
	public GameObject MyCam, StorePanel, PriceParent, StorePanelMask;
	public Transform[] CamPoses;
	public Image Status, Buy, Play;
	public Sprite[] StatusSprites;
	public Text PriceText, MoneyAvailText;
	/// <summary>
	/// Price of each train, read at index - 1.
	/// </summary>
	public int[] TrainPrices;
	public GameObject[] AllTrains;
	public GameObject[] AllSpecs;
	public GameObject[] AllTitles;
	public GameObject Nextbtn, Prevbtn;
	public GameObject[] AllButtons;
	public OrbitCamera Cam;
	public GameObject ShareToUnlock, unlockBtn, UnlcokTrainsPopup, UnlockBuy, BuyPoupChild;
	public static TrainSelection instance;
	public GameObject Particle;
	public void Share()
	{
		FBMainMenu.Instance.ShareLevelCompleteNormal ();
	}
	public void WatchVideo()
	{
		
		if (Advertisement.IsReady("rewardedVideo"))
		{
			// Only a result whose text is "Finished" adds the 500; any other result leaves the
			// money unchanged.
			var options = new ShowOptions { resultCallback = result => {
					Debug.Log ("UnityAdsss=" + result.ToString ());
					if (result.ToString () == "Finished") 
					{
						PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 500);
						gameConfigs.mee.jarToast ("Congratulations! 500 Cash added succesfully.");
						MoneyAvailText.text = PlayerPrefs.GetInt ("TotalMoney").ToString ();

					}
				}
			};
			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			gameConfigs.mee.jarToast ("Video is getting ready, please wait");
		}	
	}
	void Start()
	{
		Menu.currentScene = "trainselection";
		instance = this;
		if (BGSoundManager.instance) 
		{
			BGSoundManager.instance.ChangeBGMusic (1, true);
		}
		// Initialize Unity Ads
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}
		// The popup appears once, when LevelsUnlocked is exactly 3; the TrainsPopUp key then stops
		// it from showing on later visits.
		if(PlayerPrefs.GetInt("LevelsUnlocked")==3 && !PlayerPrefs.HasKey("TrainsPopUp"))
		    
		{
			UnlcokTrainsPopup.SetActive (true);
			PlayerPrefs.SetInt ("TrainsPopUp",1);
			iTween.ScaleFrom (UnlockBuy,iTween.Hash("x",0.2f, "time",1f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.PunchRotation (BuyPoupChild,iTween.Hash("z",3, "time",1.1f,"easetype",iTween.EaseType.easeInOutElastic));
		}
		for (int i = 0; i < AllButtons.Length; i++) 
		{
			iTween.ScaleFrom (AllButtons[i],iTween.Hash("x",0.4f, "time",1f,"easetype",iTween.EaseType.easeOutSine));
		}
		// Train 1 is written as owned on every visit, so it always shows Play rather than a price.
		PlayerPrefs.SetInt ("TrainStatus1", 1);
		if (!PlayerPrefs.HasKey ("SelTrain"))
		{
			PlayerPrefs.SetInt ("SelTrain", 1);
		}

		// Both the shown and the selected train start at the saved choice, which defaults to 1.
		SelTrain = index = PlayerPrefs.GetInt ("SelTrain");
		CheckLocks ();
		if (SceneFader.instance) {
			SceneFader.instance.FadeIn (true);
		}
		MoneyAvailText.text = PlayerPrefs.GetInt ("TotalMoney").ToString();
	}

	public void CloseTrainsUnlockPop()
	{
		UnlcokTrainsPopup.SetActive (false);
	}
	public void GoToMenu()
	{
		Application.LoadLevel ("Menu");
	} 
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			WebViewExit._instance.ShowExit ();

		}
	}
	void HideAllTrains()
	{
		// Assumes AllSpecs and AllTitles are at least as long as AllTrains.
		for(int i = 0; i < AllTrains.Length;i++)
		{
			AllTrains[i].SetActive (false);
			AllSpecs[i].SetActive (false);
			AllTitles[i].SetActive (false);
		}
	}

	public void BuyTrain ()
	{
		Debug.Log ("Buy");
		// Example: with 1200 money and a price of 1000, 200 remains and the train is marked owned;
		// with 900, nothing is taken and the store panel opens. Either way CheckLocks then
		// redraws.
		if(PlayerPrefs.GetInt("TotalMoney")>=TrainPrices[index-1])
		{
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") -TrainPrices[index-1]);
			PlayerPrefs.SetInt ("TrainStatus"+index, 1);
		}
		else{
			Debug.Log ("BuyinElse");
			StorePanel.SetActive (true);
			StorePanelMask.SetActive (true);
			StorePanel.SendMessage ("TweenStore");
		}
		CheckLocks ();
	}
	public void SowStore()
	{
		Application.LoadLevel ("Store");
	}

	public void Next ()
	{

		if (index < 6) {
			index++;
			// Shifts the camera's DiffValue.x by a random amount of at most 0.001 either way.
			Cam.DiffValue.x += Random.Range (-0.001f, 0.001f);
			CheckLocks ();
		}
	}
	public void Prev()
	{
		// This shift happens even when index is already 1 and does not change.
		Cam.DiffValue.x += Random.Range (-0.001f, 0.001f);
		if (index > 1) {
			index--;
			CheckLocks ();
		}
	}

	public void CheckLocks()
	{
		// Stopping the running tween and resetting the scale to 0.8 first makes every replay of
		// the scale-in start from the same size, even on quick repeated presses.
		iTween.Stop (AllSpecs [index - 1].gameObject);
		AllSpecs [index - 1].transform.localScale = new Vector3 (0.8f, 0.8f, 1f);
		iTween.ScaleFrom (AllSpecs [index - 1], iTween.Hash ("x", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));

		if (index == 1) 
		{
			Prevbtn.SetActive (false);
		} 
		else
		{
			Prevbtn.SetActive (true);
		}

		if (index == 6) 
		{
			Nextbtn.SetActive (false);
		} 
		else 
		{
			Nextbtn.SetActive (true);
		}
		HideAllTrains ();
		AllTrains [index - 1].SetActive (true);
		AllSpecs [index - 1].SetActive (true);
		AllTitles [index - 1].SetActive (true);
		ShareToUnlock.SetActive (false);
		// An unowned train 2 offers share-to-unlock with neither price, Buy nor Play; other
		// unowned trains show their price and Buy, and owned trains show Play.
		if (PlayerPrefs.GetInt ("TrainStatus" + index) == 0) 
		{
			if (index != 2) 
			{
				PriceText.gameObject.SetActive (true);
				PriceParent.SetActive (true);
				PriceText.text = TrainPrices [index - 1].ToString ();
				Buy.gameObject.SetActive (true);
				Play.gameObject.SetActive (false);
			} 
			else 
			{
				ShareToUnlock.SetActive (true);
				PriceText.gameObject.SetActive (false);
				PriceParent.SetActive (false);
				Buy.gameObject.SetActive (false);
				Play.gameObject.SetActive (false);
			}
		}
		else
		{
			PriceText.gameObject.SetActive (false);
			PriceParent.SetActive (false);
			Buy.gameObject.SetActive (false);
			Play.gameObject.SetActive (true);
		}
		MoneyAvailText.text = PlayerPrefs.GetInt ("TotalMoney").ToString();
	}

	public void Continue ()
	{
		if (PlayerPrefs.GetInt ("TrainStatus" + index) == 1) 
		{
			// The choice is saved only here, so browsing without continuing keeps the previous
			// selection.
			PlayerPrefs.SetInt ("SelTrain", index);
			Application.LoadLevel ("LevelSelection");
		}
	}
	void LockAllTrains()
	{
		// Covers trains 2 to 6; train 1 is left as it is.
		for (int i = 2; i <= 6; i++) 
		{
			PlayerPrefs.SetInt ("TrainStatus"+i, 0);
		}
	}
	void UnLockAllTrains()
	{
		for (int i = 2; i <= 6; i++) 
		{
			PlayerPrefs.SetInt ("TrainStatus"+i, 1);
		}
	}

	public void BuyAllTrains()
	{
		GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [7]);
	}

	public void OnExitPage(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			WebViewExit._instance.ShowExit ();

		}
	}
}
