/*
 * On Player contact, saves tm.seconds as Time, flags LevelComplete and loads Game Over.
 */
using UnityEngine;

public class FinishZone : MonoBehaviour {
	public timer tm;
	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag =="Player")
		{
			PlayerPrefs.SetInt("Time",tm.seconds);
			PlayerPrefs.SetString("GameOver","LevelComplete");
			Application.LoadLevel("Game Over");

		}
	}
}
