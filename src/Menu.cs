/*
 * Drives the main menu scene. On Start it records itself as the static instance, starts the menu
 * music and initializes ads if needed, then stages the intro animation with timed Invoke calls:
 * the menu buttons slide up after 2.5 seconds, the mini buttons grow after 3 seconds, and the
 * flare drifts after 10 seconds. Google Play Games sign-in state, whether changed by the service's
 * events or by the buttons here, always ends in CheckGoogleSignin, which keeps the sign-in and
 * sign-out buttons matched. Play fades the screen and loads the train selection scene one second
 * later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Prime31;

public class Menu : MonoBehaviour {

    public static Menu _instance;
    public GameObject SettingsPanel;
    public GameObject StorePanel;
    public Transform[] MenuButtons;
    public Transform[] miniButtons;
    public GameObject TitleSetup;
    public Transform Title;
    public GameObject FlareObj;
    public Transform FlarePos;
    public GameObject TitleCam;
    public GameObject ExitPage;
    public GameObject AllButns;
    public Image GPlusBtn;
    public Sprite[] GplusSprites;
    public GameObject Gsignin, Gsignout;

    private Vector3 ExitPagePos;

    bool tweenDone = false;


    public static string currentScene;

    public Text GPlusText;

    /// <summary>
    /// Acts as a toggle. When already signed in, it signs out, clears the saved flag and rechecks
    /// the buttons after a second. Otherwise it starts authentication, whose result arrives through
    /// the handlers registered in OnEnable.
    /// </summary>
    public void GPlusSignIn()
    {
        if (PlayGameServices.isSignedIn())
        {
            Debug.Log("SignIn");
            PlayGameServices.signOut();
            PlayerPrefs.DeleteKey("PGSSignedIn");
            Invoke("waitAndCheckImage", 1f);
        }
        else
        {
            PlayGameServices.authenticate();
            Debug.Log("SignOut");
        }

    }

    public void GPlusSignOut()
    {

        PlayGameServices.signOut();
        PlayerPrefs.DeleteKey("PGSSignedIn");
        Invoke("waitAndCheckImage", 1f);
    }

    /// <summary>
    /// These subscriptions are paired with removals in OnDisable, so the static events stop calling
    /// this menu while it is disabled.
    /// </summary>
    void OnEnable()
    {

        GPGManager.authenticationSucceededEvent += HandleauthenticationSucceededEvent;
        GPGManager.authenticationFailedEvent += HandleauthenticationFailedEvent;
        GPGManager.userSignedOutEvent +=CheckGoogleSignin;
    }

  void HandleauthenticationFailedEvent(string obj)
    {
        Debug.Log("Authentication failed :: " + obj);
    }

    void OnDisable()
    {
        // Remove all event handlers
        GPGManager.authenticationSucceededEvent -= HandleauthenticationSucceededEvent;
        GPGManager.authenticationFailedEvent -= HandleauthenticationFailedEvent;
        GPGManager.userSignedOutEvent -= CheckGoogleSignin;
    }

    /// <summary>
    /// Shows exactly one of Gsignin or Gsignout and sets the label to match the current service
    /// state. It is also the handler for the signed-out event.
    /// </summary>
    public void CheckGoogleSignin()
    {
        if (PlayGameServices.isSignedIn())
        {
            Gsignin.SetActive(false);
            Gsignout.SetActive(true);
            GPlusText.text ="SIGN OUT";
        }
        else
        {
            Gsignin.SetActive(true);
            Gsignout.SetActive(false);
            GPlusText.text = "SIGN IN";
        }
    }

    /// <summary>
    /// After the buttons are refreshed, each config flag is checked on its own, so more than one
    /// Play Games screen may be requested.
    /// </summary>
    void HandleauthenticationSucceededEvent(string obj)
    {
        CheckGoogleSignin();
        if (GameConfigs2015.ShowAchievementsOnSignIn)
        {
            GSConfig.ShowAchievements();
        }

        if (GameConfigs2015.ShowLeaderBoardsOnSignIn)
        {
            GSConfig.ShowLeaderBoard();
        }

        if (GameConfigs2015.ShowSavedGamessOnSignIn)
        {
            GSConfig.ShowSavedGames();
        }

    }

    /// <summary>
    /// While the saved flag is absent but the service still reports signed in, this reschedules
    /// itself one second later. Once that stops being true, or if the flag exists, it refreshes the
    /// buttons.
    /// </summary>
    void waitAndCheckImage()
    {
        if (!PlayerPrefs.HasKey("PGSSignedIn"))
        {
            if (PlayGameServices.isSignedIn())
            {
                Invoke("waitAndCheckImage", 1.0f);
                return;

            }

        }
        CheckGoogleSignin();
        
    }
    /// <summary>
    /// Called from Update every frame, so a single Escape press opens the exit view.
    /// </summary>
    public void OnExitPage()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            WebViewExit._instance.ShowExit();

        }
    }
    // Use this for initialization
    void Start()
    {
        _instance = this;
        currentScene = "menu";
       BGSoundManager.instance.ChangeBGMusic(0,true);
       if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
       if (BGSoundManager.instance&&BGSoundManager.instance.Sources[0])
        {
            BGSoundManager.instance.Sources[0].Play();
            BGSoundManager.instance.Sources[1].Stop();
        }

        // Automatic authentication runs only while this key is missing, which means only once per
        // install. After that, signing in depends on the button.
        if (!PlayerPrefs.HasKey("CheckGplusForFirst"))
        {
            PlayGameServices.authenticate();
            PlayerPrefs.SetInt("CheckGplusForFirst", 1);
        }

        CheckGoogleSignin();
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.MENU_page, 2);
            PlusButtonsAPIExample.mee.ShoweButtons();
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("ShowTitle", 2f);
        // Buttons are lowered 8 units here so that DelayedMove can raise them by the same 8 back
        // to their scene positions.
        for (int i = 0; i < MenuButtons.Length; i++)
        {
            MenuButtons[i].position = new Vector3(MenuButtons[i].position.x, MenuButtons[i].position.y - 8, MenuButtons[i].position.z);
        }

        for (int i = 0; i < miniButtons.Length; i++)
        {
            Debug.Log("Scale");
            // Starting at zero scale hides the mini buttons until their 1-second grow tween begins
            // after a 3-second delay.
            miniButtons[i].localScale = new Vector3(0, 0, 0);
            iTween.ScaleTo(miniButtons[i].gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 1f, "delay", 3f));
        }

        Invoke("DelayedMove", 2.5f);
        SceneFader.instance.FadeIn(true);
        Invoke("moveFlare", 10);

    }

    

    public void Achievment()
    {
        GSConfig.ShowAchievements();
    }

    public void mGames()
    {

        Application.OpenURL("market://search?q=pub:Example Publisher");

    }


    public void LeaderBoard()
    {
         GSConfig.ShowLeaderBoard();

    }

    /// <summary>
    /// A 40-second move toward FlarePos, started 10 seconds after Start.
    /// </summary>
    void moveFlare()
    {
        iTween.MoveTo(FlareObj, iTween.Hash("position", FlarePos.position, "time", 40f, "delay", 0));
    }




    void ShowTitle()
    {
        tweenDone = true;
        
    }

    /// <summary>
    /// Each button's tween starts i * 0.2 seconds later. With four buttons, the last one starts at
    /// 0.6 s and finishes at 1.0 s after this method runs.
    /// </summary>
    void DelayedMove()
    {
        for (int i = 0; i < MenuButtons.Length; i++)
        {
            iTween.MoveTo(MenuButtons[i].gameObject, iTween.Hash("y", MenuButtons[i].position.y + 8, "time", 0.4f, "delay", i * 0.2f, "easetype", iTween.EaseType.easeOutQuad));

        }

    }

    // Update is called once per frame
    void Update()
    {
        OnExitPage();
        // In the same frame, Escape also goes through OnExitPage, so closing the settings panel
        // and opening the exit view can happen together.
        if (Input.GetKeyDown(KeyCode.Escape) && SettingsPanel.activeInHierarchy)
        {
            ShowSettings(false);
        }

    }

    /// <summary>
    /// Restores the title camera and buttons, then hides the exit page by collapsing its scale to
    /// zero rather than deactivating it.
    /// </summary>
    public void closeExit()
    {
       
        Debug.Log("Closse");
        TitleCam.SetActive(true);
        ShowMenu();
        ExitPage.transform.localScale = new Vector3(0, 0, 0);
    }

    public void Quit()
    {
        
        Application.Quit();
    }

    /// <summary>
    /// The one-second Invoke gives the fade time to play before the scene changes.
    /// </summary>
    public void Play()
    {

        SceneFader.instance.FadeIn(false);
        Invoke("GotoNext", 1);
    }

    void GotoNext()
    {
        
        Application.LoadLevel("TrainSelection");
    }

    /// <summary>
    /// Keeps the settings panel and the main button group mutually exclusive, so only one of them
    /// is active at a time.
    /// </summary>
    public void ShowSettings(bool show)
    {
        if (show)
        {

            SettingsPanel.SetActive(true);
            AllButns.SetActive(false);
        }
        else
        {

            SettingsPanel.SetActive(false);
            AllButns.SetActive(true);
        }
    }

    public void ShowStore()
    {
        Application.LoadLevel("Store");
    }

    public void HideMenu()
    {
        TitleCam.SetActive(false);
        AllButns.SetActive(false);
    }

    public void ShowMenu()
    {
        TitleCam.SetActive(true);
        AllButns.SetActive(true);
    }



}
