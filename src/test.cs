/*
 * Shows touches on screen for debugging: each frame it walks all current touches and writes a line
 * about each one's phase into the abc label. Each touch overwrites the text, so only the last
 * touch's message stays visible.
 */
using UnityEngine;

public class test : MonoBehaviour {

	public UILabel abc;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		int i = Input.touchCount;
		// With zero touches the loop is skipped and the previous text stays.
		if (i > 0){
			for (int j = 0; j < i; j ++){
				Touch t = Input.GetTouch(j);
				switch(t.phase){
				case TouchPhase.Began:
					abc.text = "New touch detected at position " + t.position + " , index "+ t.fingerId;
					break;
					
				case TouchPhase.Moved:
					abc.text = "Touch index " + t.fingerId + " has moved by " + t.deltaPosition;
					break;
					
				case TouchPhase.Stationary:
					abc.text = "Touch index " + t.fingerId + " is stationary at position " + t.position;
					break;
					
				case TouchPhase.Ended:
					abc.text = "Touch index " + t.fingerId + " ended at position " + t.position;
					break;
					
				case TouchPhase.Canceled:
					abc.text = "Touch index " + t.fingerId + " cancelled";
					break;
				}
			}
		}
	}
}
