// Stand-in for the Unity Ads service (UnityEngine.Advertisements): a shown video plays to the end, and the next one takes 5 s to load.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static float readyAt;
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode) => isInitialized = true;

		public static bool IsReady(string placementId) => isInitialized && Time.time >= readyAt;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("Ad " + placementId + " plays to the end");
			readyAt = Time.time + 5;
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
