// Stand-in for the Facebook share service (Facebook.Unity): a share is logged and completes.
using UnityEngine;

namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
	}

	public interface IShareResult : IResult { }

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public static class FB
	{
		class ShareResult : IShareResult
		{
			public string Error => null;
			public bool Cancelled => false;
		}

		public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			Debug.Log("Facebook shares " + contentURL.OriginalString + ": " + contentTitle + " - " + contentDescription);
			// Succeeds at once, whereas the real SDK answers only after its share dialog closes.
			callback?.Invoke(new ShareResult());
		}
	}
}
