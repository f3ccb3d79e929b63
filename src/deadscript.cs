/*
 * Trigger that catches whatever reaches the end of the board. An enemy that gets through costs
 * life equal to its remaining hit points, still counts toward killnum, and can end the run with a
 * lose or a win panel. Pickups and walls that reach it are simply destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class deadscript : MonoBehaviour {
	public Text lifetxt;
	public bool deadbtn=false;
	public GameObject soundman;

	// Use this for initialization
	void Start () {
		lifetxt.text=""+datame.life;
		soundman=GameObject.Find("soundcontroller");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "enemy") {
			// Takes away the enemy's remaining life, so an enemy with 3 left against 2 player life
			// leaves -1, which triggers the loss.
			datame.life-=other.gameObject.GetComponent<beblade>().life;
			lifetxt.text=""+datame.life;

			GameObject a=Resources.Load <GameObject>("addhurteff");
			GameObject b=Object.Instantiate(a,other.transform.position,new Quaternion (0f,0f,0f,0f));
			b.transform.SetParent(GameObject.Find("things").transform);
			b.transform.localScale=new Vector2(1f,1f);
			soundman.SendMessage("playaudio","sanmisan");
			Destroy(other.gameObject);
			// Enemies that got through also count, so targetkillnum can still be reached.
			datame.killnum++;
			Debug.Log ("杀了"+datame.killnum);
			// deadbtn makes sure only one end panel is ever created.
			if (datame.life < 1 && !deadbtn) {
				deadbtn=true;

				Dictionary<string,string> data1 = new Dictionary<string,string>();
				data1.Add ("score", datame.score.ToString ());

				// Sends the score at death, then closes the timed raid event.
				CxMta.Instance.TrackCustomKVEvent (ConstData.mta_Score_At_dead,data1);
				CxMta.Instance.TrackCustomEndKVEvent(ConstData.mta_raid_time,new Dictionary<string,string>());


				GameObject losepref=Resources.Load<GameObject>("losep");
				GameObject losepanel=Object.Instantiate<GameObject>(losepref);
				losepanel.transform.SetParent(GameObject.Find ("stage").transform);
				losepanel.transform.localScale=new Vector2(1f,1f);
				losepanel.transform.localPosition=new Vector2(0f,0f);
				Object.DestroyObject(GameObject.FindGameObjectWithTag("gamep"));
			} else if(datame.life>0&&datame.killnum==datame.targetkillnum && !deadbtn) {
				Debug.Log ("Win!!!");
				deadbtn = true;
				// Restores normal speed, since a beblade kill may have left the game in slow
				// motion.
				Time.timeScale=1f;
				GameObject winpref=Resources.Load<GameObject>("winp");
				GameObject winpanel=Object.Instantiate<GameObject>(winpref);
				winpanel.transform.SetParent(GameObject.Find ("stage").transform);
				winpanel.transform.localScale=new Vector2(1f,1f);
				winpanel.transform.localPosition=new Vector2(0f,0f);
				Object.DestroyObject(GameObject.FindGameObjectWithTag("gamep"));
				// Advances the level, capped at maxlevelnum, and saves it so it survives a restart.
				if(datame.levelnum<datame.maxlevelnum){
					datame.levelnum ++;
					PlayerPrefs.SetInt("levelnum",datame.levelnum);
				}
			}

		} else if (other.gameObject.tag == "crownup") {
			Destroy(other.gameObject);
		} else if (other.gameObject.tag == "hpup") {
			Destroy(other.gameObject);
		} else if (other.gameObject.tag == "atkup") {
			Destroy(other.gameObject);
		} else if (other.gameObject.tag == "move1") {
			Destroy(other.gameObject);
		} else if (other.gameObject.tag == "wallenemy") {
			Destroy(other.gameObject);
		}
	}
}
