// Stand-ins for the ad-page and toast plug-in (gameConfigs), the +1 buttons plug-in and the exit web page plug-in: each logs what the phone would show.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string MENU_page = "MENU";
	public static string LEVELFAIL_page = "LEVELFAIL";
	public static bool ForMobile = true;

	void Awake() => mee = this;
	public void runActions(string page, int count) => Debug.Log("Ad page " + page + " runs (" + count + ")");
	public void jarToast(string message) => Debug.Log("Toast: " + message);
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;
	void Awake() => mee = this;
	public void ShoweButtons() => Debug.Log("The +1 buttons show");
}

public class WebViewExit : MonoBehaviour
{
	public static WebViewExit _instance;
	void Awake() => _instance = this;
	public void ShowExit() => Debug.Log("The exit page shows");
}
