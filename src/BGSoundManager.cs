using UnityEngine;

public class BGSoundManager : MonoBehaviour {
	public static BGSoundManager instance;
	public AudioSource[] Sources;
	public AudioClip[] Clips;

	void Awake()
	{
		instance = this;
	}

	// Plays clip index on the music source, looping or once.
	public void ChangeBGMusic(int index, bool loop)
	{
		Sources[0].Stop();
		Sources[0].clip = Clips[index];
		Sources[0].loop = loop;
		Sources[0].Play();
		Debug.Log("Music: " + Clips[index].name + (loop ? " (loop)" : " (once)"));
	}
}
