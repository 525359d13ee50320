using UnityEngine;

// The store panel's own script: TrainSelection pops it in by SendMessage("TweenStore").
public class StorePanelTween : MonoBehaviour {
	public void TweenStore()
	{
		iTween.ScaleFrom(gameObject, iTween.Hash("x", 0.2f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
	}
}
