using UnityEngine;
using UnityEngine.UI;

public class endpdia : MonoBehaviour {
	public Text diatxt;
	int paracoin;
	public bool winorlose;
	// Use this for initialization
	void Start () {
		// A loss pays half the score, rounded down (7 becomes 3). The amount is added to the saved
		// total.
		paracoin=datame.score;
		if(!winorlose){
			paracoin=paracoin/2;
		}
		diatxt.text=""+paracoin;
		PlayerData.Data.totalcoin+=paracoin;
		PlayerData.Save ();
		GameObject.Find("diamondtext").BroadcastMessage("upresettxt");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
