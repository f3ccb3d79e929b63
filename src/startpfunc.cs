/*
 * Runs the start screen. Awake hides the logo and runs a queue on it: a 1.5 delay, a fade and a
 * callback that sets m_start. Start labels the level from datame.levelnum and sends moveback under
 * coinlocker. startfunc accepts a tap only after that callback and while datame.startbtn is set.
 * It plays a sound, sends moveaway and arms a timer. More than 0.1 s later, Update replaces this
 * screen with a new gamep under its parent.
 */
using UnityEngine;

public class startpfunc : MonoBehaviour {
    private bool m_start;
    public UIBaseItem m_logo;
    public GameObject soundman;
    private float timer;
    private bool btn;
    public UnityEngine.UI.Text leveltext;
    void Awake() {
        m_logo.setAlpha(0);
        AcQueue queue = new AcQueue();

        // 遅れ
        queue.addAction(new AcDelayTime(1.5f));
        queue.addAction(new AcFadeTo(1, 1));
        queue.addAction(new AcCallFuncOAction(delegate (GameObject obj) {
            // 動作終了
            m_start = true;
        }));
        // 実行
        m_logo.runAction(queue);
        soundman = GameObject.Find("soundcontroller");
    }
	// Use this for initialization
	void Start () {
        leveltext.text = "第 " + datame.levelnum + " 幕";
        GameObject.Find("coinlocker").BroadcastMessage("moveback");
    }
	
	// Update is called once per frame
	void Update () {
        if (Time.time - timer > 0.1f && btn) {
            // Destroy is deferred to the end of the frame, so transform.parent is still valid for
            // the lines below.
            Destroy(this.gameObject);
            GameObject gamep = Resources.Load<GameObject>("gamep");
            GameObject objman = GameObject.Instantiate(gamep);
            objman.transform.SetParent(transform.parent.transform);
            objman.transform.localScale = new Vector2(1, 1);
            objman.transform.localPosition = new Vector2(0, 0);
        }
    }
    public void startfunc() {
        if (m_start&&datame.startbtn) {
            btn = true;
            soundman.SendMessage("playaudio","taigoku");
            timer = Time.time;
            GameObject.Find("coinlocker").BroadcastMessage("moveaway");
        }
    }
}
