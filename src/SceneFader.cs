using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SceneFader : MonoBehaviour {
	public static SceneFader instance;
	public Image FadeImage;
	public float FadeTime = 1f;

	void Awake()
	{
		instance = this;
	}

	// true fades the full-screen black image away as a screen opens, false fades it in before the next scene.
	public void FadeIn(bool opening)
	{
		StartCoroutine(Fade(opening ? 1f : 0f, opening ? 0f : 1f));
	}

	IEnumerator Fade(float from, float to)
	{
		for (float t = 0f; t < FadeTime; t += Time.deltaTime)
		{
			FadeImage.color = new Color(0f, 0f, 0f, from + (to - from) * t / FadeTime);
			yield return null;
		}
		FadeImage.color = new Color(0f, 0f, 0f, to);
	}
}
