/*
 * Shows the coin total and sets the day count that the shop's unlock rules read. Awake stores in
 * datame.nowdate2 the whole days from midnight of the stored first-run date to now. downresettxt
 * and upresettxt reload the total and play their animation. moveaway puts moveobj 3000 above this
 * object's own local position, and moveback restores moveobj's position from Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class shopdiaonmd : MonoBehaviour {
    public Text diamondtxt;
    public Animation upeff;
    public Animation downeff;
    public Vector2 pos0;

    public GameObject moveobj;

    void Awake() {
        DateTime firstday = DateTime.Parse(PlayerData.Data.nowdate);
        // Counting from midnight means a first run at 23:00 yesterday already gives 1 today.
        DateTime firstday2 = new DateTime(firstday.Year,firstday.Month,firstday.Day,0,0,0);
        Debug.Log("firstday is "+firstday2);
        datame.nowdate2 = (DateTime.Now - firstday2).Days;
        Debug.Log("today is "+datame.nowdate2);
    }
	// Use this for initialization
	void Start () {
        diamondtxt.text = string.Empty + PlayerData.Data.totalcoin;
        pos0 = moveobj.transform.localPosition;

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void downresettxt() {
        diamondtxt.text = string.Empty + PlayerData.Data.totalcoin;
        downeff.Play();
    }
    public void upresettxt() {
        diamondtxt.text = string.Empty + PlayerData.Data.totalcoin;
        upeff.Play();
    }
    public void moveaway() {
        moveobj.transform.localPosition = new Vector2(transform.localPosition.x, transform.localPosition.y + 3000);
    }

    public void moveback() {
        moveobj.transform.localPosition = pos0;
    }
}
