using UnityEngine;

public class SelectFlagsBtn : MonoBehaviour {
	public GameObject selectView;

	internal bool isSelected = false;
	/// <summary>
	/// Called on each button before a stage. A button writes only the PlayerPrefs key for its own
	/// tag.
	/// </summary>
	internal void Save(){//ステージ前に呼び出してもらって選択していない場合はランダムで選ぶ

		bool ff = true;
		bool fff = true;

		GameObject[] akfff1 = GameObject.FindGameObjectsWithTag ("Flags1");
		GameObject[] akfff2 = GameObject.FindGameObjectsWithTag ("Flags2");
		// ff and fff stay true only while no Flags1 or Flags2 button is selected.
		for (int ii = 0; ii < akfff1.Length; ii++) {
			if (akfff1 [ii].GetComponent<SelectFlagsBtn> ().isSelected) {
				ff = false;
			}
			if (akfff2 [ii].GetComponent<SelectFlagsBtn> ().isSelected) {
				fff = false;
			}
		}
		if (ff) {
			if (transform.tag == "Flags1") {
				// Int Random.Range excludes the top, so this stores 1 to 45.
				PlayerPrefs.SetString("Flag1", Random.Range(1,46).ToString());
			}
		} else if (isSelected && transform.tag == "Flags1") {
			// The saved value is this GameObject's name.
			PlayerPrefs.SetString("Flag1", transform.name.ToString());
		}
		if (fff) {
			if (transform.tag == "Flags2") {
				PlayerPrefs.SetString("Flag2", Random.Range(1,46).ToString());
			}
		} else if (isSelected && transform.tag == "Flags2") {
			PlayerPrefs.SetString("Flag2", transform.name.ToString());			
		}
	}

	public void Select(){	//他のボタンを未選択にして呼び出したところを選択中にする
		GameObject[] akfff1 = GameObject.FindGameObjectsWithTag ("Flags1");
		GameObject[] akfff2 = GameObject.FindGameObjectsWithTag ("Flags2");
		// Clear the whole group before marking this button, because it is in the group and would
		// be cleared too.
		for (int i = 0; i< akfff1.Length; i++) {
			if(transform.tag == "Flags1"){
			akfff1[i].GetComponent<SelectFlagsBtn>().isSelected = false;
			akfff1[i].GetComponent<SelectFlagsBtn>().selectView.SetActive(false);
			}
			if(transform.tag == "Flags2"){
				akfff2[i].GetComponent<SelectFlagsBtn>().isSelected = false;
				akfff2[i].GetComponent<SelectFlagsBtn>().selectView.SetActive(false);
			}
		}

		selectView.SetActive (true);
		isSelected = true;
	}
}
