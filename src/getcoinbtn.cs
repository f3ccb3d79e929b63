/*
 * Offline coin bank. Start loads the saved balance, adds stayfinal for each full 10 seconds since
 * the saved timestamp, caps the total at stayfinal·coinbankerpara, then saves it and writes a new
 * timestamp. getcoin moves the whole balance into PlayerData's total. addcoin adds one stayfinal
 * at a time, up to its own cap.
 */
using UnityEngine;
using UnityEngine.UI;

public class getcoinbtn : MonoBehaviour {
	public Text coinbankertxt;
	public Vector2 pos0;
	public GameObject diamondtxt;
	// Use this for initialization
	void Start () {
		datame.coinbanker=PlayerPrefs.GetInt("coinbanker",0);
		coinbankertxt.text=""+datame.coinbanker;
		pos0=this.transform.localPosition;

		Debug.Log ("coinbanker="+datame.coinbanker);

		string timestr=PlayerPrefs.GetString("coinbankertimer","null");
		// The "null" default marks a first run. Stamping the time now makes the elapsed time zero.
		if (timestr == "null") {
			timestr=System.DateTime.Now.ToString();
			PlayerPrefs.SetString("coinbankertimer",timestr);
		} 
		// The timestamp is stored with DateTime.ToString and read back with DateTime.Parse, both
		// in the current culture.
		System.TimeSpan dis=System.DateTime.Now - System.DateTime.Parse(timestr);
		// Elapsed whole seconds. 1 h 2 s gives 3602, which pays 360 × stayfinal; a clock set back gives 0.
		int time=Mathf.Max(0,dis.Days*24*60*60+dis.Hours*60*60+dis.Minutes*60+dis.Seconds) ;
		Debug.Log ("coinadder: "+datame.stayfinal+" * " + Mathf.FloorToInt(time/10)+" = "+datame.stayfinal * Mathf.FloorToInt(time/10));
		datame.coinbanker += datame.stayfinal * Mathf.FloorToInt(time/10);
		// With stayfinal 2 and coinbankerpara 500, the bank tops out at 1000.
		datame.coinbanker=Mathf.Min(datame.coinbanker,datame.stayfinal*datame.coinbankerpara);
		PlayerPrefs.SetInt("coinbanker",datame.coinbanker);

		coinbankertxt.text=""+datame.coinbanker;

		System.DateTime time0= System.DateTime.Now;
		// Writing a new timestamp keeps the same elapsed time from being paid again on the next
		// start.
		PlayerPrefs.SetString("coinbankertimer",time0.ToString());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void getcoin(){
		if (datame.coinbanker > 0) {
			PlayerData.Data.totalcoin+=datame.coinbanker;
			PlayerData.Save();
			datame.coinbanker=0;
			PlayerPrefs.SetInt("coinbanker",datame.coinbanker);
			coinbankertxt.text=""+datame.coinbanker;
			diamondtxt.BroadcastMessage("upresettxt");
		}
	}

	public void moveaway(){
		// Hides the button by shifting it up 3000 units. moveback restores the position saved in
		// Start.
		this.transform.localPosition=new Vector2(this.transform.localPosition.x,this.transform.localPosition.y+3000);
	}
	public void moveback(){
		this.transform.localPosition=pos0;
	}
	public void addcoin(){
		// This cap is stayfinal·1000, so stayfinal 3 allows up to 3000 here.
		if (datame.coinbanker < datame.stayfinal * 1000) {
			datame.coinbanker+=datame.stayfinal;
			datame.coinbanker=Mathf.Min(datame.coinbanker,datame.stayfinal*1000);
			PlayerPrefs.SetInt("coinbanker",datame.coinbanker);
			coinbankertxt.text=""+datame.coinbanker;
			System.DateTime time0= System.DateTime.Now;
			PlayerPrefs.SetString("coinbankertimer",time0.ToString());
		}
	}
}
