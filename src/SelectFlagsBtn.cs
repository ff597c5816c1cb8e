/*
 * Flag picker buttons grouped by the tags Flags1 and Flags2. Select marks one button in its group
 * as chosen and turns on its selectView, and Save writes the group's choice to PlayerPrefs under
 * Flag1 or Flag2. Save has to run on each button, because only the selected one writes its name;
 * when a group has nothing selected, every button in it writes a fresh random number and the last
 * call wins.
 */
using UnityEngine;

public class SelectFlagsBtn : MonoBehaviour {
	public GameObject selectView;

	internal bool isSelected = false;
	internal void Save(){//ステージ前に呼び出してもらって選択していない場合はランダムで選ぶ

		bool noFlag1Selected = true;
		bool noFlag2Selected = true;

		GameObject[] flags1 = GameObject.FindGameObjectsWithTag ("Flags1");
		GameObject[] flags2 = GameObject.FindGameObjectsWithTag ("Flags2");
		// Each stays true only while no button of its tag is selected.
		for (int i = 0; i < flags1.Length; i++) {
			if (flags1 [i].GetComponent<SelectFlagsBtn> ().isSelected) {
				noFlag1Selected = false;
			}
			if (flags2 [i].GetComponent<SelectFlagsBtn> ().isSelected) {
				noFlag2Selected = false;
			}
		}
		if (noFlag1Selected) {
			if (transform.tag == "Flags1") {
				// Random.Range with int arguments excludes the maximum, so the stored value is 1
				// to 45.
				PlayerPrefs.SetString("Flag1", Random.Range(1,46).ToString());
			}
		} else if (isSelected && transform.tag == "Flags1") {
			// Stores the GameObject's name as the chosen flag, not an index.
			PlayerPrefs.SetString("Flag1", transform.name);
		}
		if (noFlag2Selected) {
			if (transform.tag == "Flags2") {
				PlayerPrefs.SetString("Flag2", Random.Range(1,46).ToString());
			}
		} else if (isSelected && transform.tag == "Flags2") {
			PlayerPrefs.SetString("Flag2", transform.name);			
		}
	}

	public void Select(){	//他のボタンを未選択にして呼び出したところを選択中にする
		GameObject[] flags1 = GameObject.FindGameObjectsWithTag ("Flags1");
		GameObject[] flags2 = GameObject.FindGameObjectsWithTag ("Flags2");
		for (int i = 0; i< flags1.Length; i++) {
			if(transform.tag == "Flags1"){
			// Clears every button of this tag, including this one, before it is re-selected below.
			flags1[i].GetComponent<SelectFlagsBtn>().isSelected = false;
			flags1[i].GetComponent<SelectFlagsBtn>().selectView.SetActive(false);
			}
			if(transform.tag == "Flags2"){
				flags2[i].GetComponent<SelectFlagsBtn>().isSelected = false;
				flags2[i].GetComponent<SelectFlagsBtn>().selectView.SetActive(false);
			}
		}

		selectView.SetActive (true);
		isSelected = true;
	}
}
