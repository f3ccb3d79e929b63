using UnityEngine;

public class shopback : MonoBehaviour {
    public GameObject fatherobj;
    public GameObject soundman;
	// Use this for initialization
	void Start () {
        soundman = GameObject.Find("soundcontroller");
        // The coin display is moved off screen while the shop is open and put back by backfunc.
        GameObject.Find("coinbankerbtn").SendMessage("moveaway");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void backfunc() {
        GameObject.Find("coinbankerbtn").SendMessage("moveback");
        soundman.SendMessage("playaudio", "taigoku");
        Destroy(fatherobj);
    }
}
