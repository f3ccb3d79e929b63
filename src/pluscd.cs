/*
 * Runs a four-second cooldown. startcd restarts the clock, and once more than four seconds have
 * passed, Update sends resetactbtn to this object once per start.
 */
using UnityEngine;

public class pluscd : MonoBehaviour {
    private bool timerbtn;
    private float timer;

    // Update is called once per frame
    void Update () {
        if (Time.time - timer >4 && timerbtn)
        {
            timerbtn = false;
            this.gameObject.SendMessage("resetactbtn");
        }
    }
    public void startcd() {
        Debug.Log("CD!!!!");
        timer = Time.time;
        if (!timerbtn)
        {
            timerbtn = true;
        }
    }
}
