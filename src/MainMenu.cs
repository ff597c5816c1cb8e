/*
 * Each play button saves every active flag button of both sides, then requests level 2 for two
 * players or level 3 for one player.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public void TwoPlayer_Btn () {
		SaveFlags();
		Application.LoadLevel(2);
	}

	public void OnePlayer_Btn () {
		SaveFlags();
		Application.LoadLevel(3);
	}

	void SaveFlags () {
		foreach (GameObject flag in GameObject.FindGameObjectsWithTag("Flags1")){
			flag.GetComponent<SelectFlagsBtn>().Save();
		}
		foreach (GameObject flag in GameObject.FindGameObjectsWithTag("Flags2")){
			flag.GetComponent<SelectFlagsBtn>().Save();
		}
	}
}
