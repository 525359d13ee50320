using UnityEngine;

// The driving itself is not in this code: the level's result is handed in here for LevelComplete.
public class TrainController : MonoBehaviour {
	public static TrainController instance;
	public int CurLevel = 1;
	public int LevelStars;
	public int TotalXP;

	void Awake()
	{
		instance = this;
	}
}
