/*
 * Enemy with a hit-point counter shown in mytext. A "blade" hit takes away the shared attack value
 * unless the shield is up. The first time life drops below 1, it pays the score, counts the kill,
 * bumps the combo, starts slow motion and shake, spawns effects and sends readytodie. When
 * shielding is on, each board step flips the shield, and dead enemies stop moving.
 */
using UnityEngine;
using UnityEngine.UI;

public class beblade : moveElement {
	
	public Text mytext;
	public int life=1;
	private int life2;
	public int mynum;
	public int numpara;
	public int atkpara=1;
	public bool deadbtn=false;
	public GameObject deadeffobj;
	public GameObject coinloadobj;
	public float deadtimer;
	public bool timerbtn=false;
	public Animation anima;
	/// <summary>
	/// Multiplies fightfinal for the kill reward. When it is 0 the reward is 0 and no coin effect
	/// spawns.
	/// </summary>
	private int multicoin=0;

	public GameObject shieldobj;
	/// <summary>
	/// True means hits do damage. The shield object is shown only while this is false.
	/// </summary>
	private bool birthtohurt=true;
	private bool shieldbtn=false;

	private GameObject blockeffobj;
	private GameObject hurteffobj;

	protected override void OnAwake ()
	{
        base.OnAwake ();

		deadeffobj=Resources.Load<GameObject>("bladeeff");
		coinloadobj=Resources.Load<GameObject>("coineff");

		blockeffobj=Resources.Load<GameObject>("blockeff");
		hurteffobj=Resources.Load<GameObject>("bladeeff2");
	}

	public void setlife(int paralife){
		life=paralife;
		life2=life;
		mytext.text=""+life;
	}
	public void setcoinnum(int paranum){
		multicoin=paranum;
	}
	/// <summary>
	/// Turns on per-step shield toggling. The argument sets whether the enemy starts out
	/// vulnerable.
	/// </summary>
	public void setshield(bool parabool){
		shieldbtn = true;
		birthtohurt = parabool;
		resetshiledeff ();
	}
	public void resetshiledeff(){
		if (birthtohurt) {
			shieldobj.SetActive (false);
		} else {
			shieldobj.SetActive (true);
		}
	}

	public void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "blade") {
			if (birthtohurt) {
				if (life > 0) {
					life -= datame.atk;
					// Clamps at zero, so life 3 hit by atk 5 shows 0, not -2.
					life=Mathf.Max(life,0);
					mytext.text = "" + life;

					GameObject a=Object.Instantiate(hurteffobj,this.transform.position,new Quaternion (0f,0f,0f,0f));
					a.transform.SetParent (GameObject.Find ("things").transform);
					a.transform.localScale=new Vector2(1f,1f);
				}
			} else {
				GameObject a=Object.Instantiate(blockeffobj,this.transform.position,new Quaternion (0f,0f,0f,0f));
				a.transform.SetParent (GameObject.Find ("things").transform);
				a.transform.localScale=new Vector2(1f,1f);
			}
	
			// timerbtn makes the kill rewards run only once, even if more blade hits arrive during
			// the death animation.
			if (life < 1&&!timerbtn) {
				timerbtn=true;
				// For example, fightfinal 4 with multicoin 2 adds 8 to the score.
				datame.score+=datame.fightfinal*multicoin;
				other.SendMessage("scorerefresh");	
				datame.killnum++;
				GameObject.Find ("combochecker").SendMessage ("setcombo");

				// Slows the game to 40% and records the flag and start time in datame.
				Time.timeScale=0.4f;
				datame.slowmotionbtn=true;
				datame.slowmotionstarttime=Time.time;
				GameObject.FindGameObjectWithTag("gamep").SendMessage("shakepicker",1);

				GameObject a=Object.Instantiate(deadeffobj,this.transform.position,new Quaternion (0f,0f,0f,0f));
				a.transform.SetParent (GameObject.Find ("things").transform);
				a.transform.localScale=new Vector2(1f,1f);

				if (multicoin > 0) {
					GameObject b = Object.Instantiate (coinloadobj, this.transform.position, new Quaternion (0f, 0f, 0f, 0f));
					b.transform.SetParent (GameObject.Find ("things").transform);
					b.transform.localScale = new Vector2 (1f, 1f);
				}

				anima.Play ("ghostdie");
				this.SendMessage("readytodie");
			}
		}
	}

	/// <summary>
	/// The shield flips on every step, even for a dead enemy. Only the movement itself is skipped
	/// when life is 0 or less.
	/// </summary>
	public override void OnStartMove (int paranum)
	{
		if (shieldbtn) {
			if (birthtohurt) {
				birthtohurt=false;
			} else {
				birthtohurt=true;
			}
			resetshiledeff ();
		}

		if (life <= 0) {
			return ;
		}

		base.OnStartMove (paranum);
	}
}
