// Stand-in for the Prime31 Google Play Games and Google Play billing plug-ins: sign-in succeeds at once, billing answers unpaid.
using System.Text;
using UnityEngine;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { MostRecentlyModified }

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action userSignedOutEvent;
		internal static void SignedIn(string playerId) => authenticationSucceededEvent?.Invoke(playerId);
		internal static void SignedOut() => userSignedOutEvent?.Invoke();
	}

	public static class PlayGameServices
	{
		static bool signedIn;
		/// <summary>
		/// Saved games are kept only in this in-memory dictionary, for the life of the process.
		/// </summary>
		static readonly Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();

		public static bool isSignedIn() => signedIn;

		/// <summary>
		/// Succeeds at once and raises the success event synchronously, whereas the real sign-in is
		/// asynchronous and can fail.
		/// </summary>
		public static void authenticate()
		{
			signedIn = true;
			Debug.Log("Play Games: signed in");
			GPGManager.SignedIn("player");
		}

		public static void signOut()
		{
			signedIn = false;
			Debug.Log("Play Games: signed out");
			GPGManager.SignedOut();
		}

		public static void showAchievements() => Debug.Log("Play Games opens the achievements");
		public static void showLeaderboard(string leaderboardId) => Debug.Log("Play Games opens the leaderboard " + leaderboardId);
		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete) => Debug.Log("Play Games shows the saved games: " + title);
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) => Debug.Log("Play Games unlocks " + achievementId);
		public static void submitScore(string leaderboardId, long score, string scoreTag) => Debug.Log("Play Games gets score " + score + " for " + leaderboardId);

		public static void loadSnapshot(string snapshotName) =>
			Debug.Log("Play Games loads " + snapshotName + ": " + (snapshots.TryGetValue(snapshotName, out var data) ? Encoding.UTF8.GetString(data) : "nothing saved"));

		public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
		{
			snapshots[snapshotName] = data;
			Debug.Log("Play Games saves " + snapshotName + ": " + Encoding.UTF8.GetString(data) + " (" + description + ")");
		}
	}
}

// The billing plug-in of this version keeps its classes outside the Prime31 namespace.
public class GooglePurchase
{
	public string productId;
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;

	internal static void Answer(string sku, bool paid)
	{
		if (paid)
			purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else
			purchaseFailedEvent?.Invoke("not paid", 1);
	}
}

public static class GoogleIAB
{
	// Billing answers unpaid; only a test's own call sets this, and it answers one purchase paid.
	public static bool nextPurchasePaid;

	/// <summary>
	/// Answers synchronously and unpaid unless nextPurchasePaid was set, whereas real billing
	/// answers later, after the store's purchase flow.
	/// </summary>
	public static void purchaseProduct(string sku)
	{
		Debug.Log("Google Play billing asks to buy " + sku);
		bool paid = nextPurchasePaid;
		nextPurchasePaid = false;
		GoogleIABManager.Answer(sku, paid);
	}
}
