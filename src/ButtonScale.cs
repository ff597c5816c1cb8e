/*
 * Grows this button by a short scale tween each time its vertical position comes within 0.5 units
 * of selectPos.
 */
using UnityEngine;
using System.Collections;

public class ButtonScale : MonoBehaviour 
{
	public Transform selectPos;
	bool isAtSelectPos;
	
	void Update () 
	{
		// The flag starts the tween once per arrival, not once per frame, and leaving the range
		// re-arms it.
		if (Mathf.Abs (transform.position.y - selectPos.position.y) <= 0.5f)
		{
			if (!isAtSelectPos)
				StartCoroutine ("DelayScale");
			isAtSelectPos = true;
		}
		else
			isAtSelectPos = false;
	}

	IEnumerator DelayScale()
	{
		yield return new WaitForSeconds (0.2f);
		// The TweenScale is set up again on every run and goes from 1 to 1.2 on x and y over 0.2
		// s.
		transform.GetComponent <TweenScale> ().from = new Vector3 (1,1,1);
		transform.GetComponent <TweenScale> ().to = new Vector3 (1.2f,1.2f,1);
		transform.GetComponent <TweenScale> ().duration = 0.2f;
		transform.GetComponent <TweenScale> ().ResetToBeginning ();
		transform.GetComponent <TweenScale> ().Play (true);
	}
}
