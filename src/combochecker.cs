/*
 * Counts kills in a row with two phases. Phase 0 starts a new combo at 1 and sets Animator state
 * 1. Phase 1 adds to the count. fadecombo goes back to phase 0 and plays state 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class combochecker : MonoBehaviour {
	Animator comboctrl;
	int combonum=0;
	public Text combotxt;
	public Animation numanima;
	int phasenum=0;

	// Use this for initialization
	void Start () {
		// setcombo relies on this lookup, so it must not be called before Start has run.
		comboctrl= GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void setcombo(){
		if (phasenum == 0) {
			combonum = 1;
			combotxt.text = ""+combonum;
			comboctrl.SetInteger ("state", 1);
			phasenum = 1;
			numanima.Play("combopop");
		} else if (phasenum == 1) {
			combonum++;
			combotxt.text = ""+combonum;
			numanima.Play("combopop");
		}

		Debug.Log ("setcombo");
	}

	public void fadecombo(){
		if (phasenum == 1) {
			phasenum = 0;
			comboctrl.SetInteger ("state", 2);
			Debug.Log ("fadecombo");
			numanima.Play("combonumfade");
		}
	}
}
