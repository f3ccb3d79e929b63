/*
 * Turns a press, drag and release on this UI element into a throw. Pointer down records the start
 * point and shows the markers, moving aimphase from 0 to 1. Dragging plots a dotted trajectory,
 * and release spawns the projectiles and locks input with aimphase 2 and shootbtn true. btnreset
 * is called once per finished projectile; when all have reported, it spawns a new column through
 * thingsmaker.createfunc2, and Update reopens input one second later. btnreset also shows the win
 * panel once the kill count reaches the level target.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class touchfunc : RTBase,IPointerUpHandler,IDragHandler,IPointerDownHandler,IPointerExitHandler {
	private RectTransform m_canvas;
	private Vector2 m_startPoint;
	private Vector2 m_currentPoint;
	public RectTransform m_arRoot;
	public RectTransform m_ui;
	public RectTransform touchpoint;
	public RectTransform dragpoint;
	public Image[] nekoimaarr;
	public RectTransform[] aimarr;
	public Animator myctrl;
	public bool shootbtn;
	public int resetnum;
	public GameObject thingsdad;	
	public Text atkshow;
	public Text lifeshow;
	public GameObject[] weapons;
	public float timer;
	public bool timerbtn;
	public GameObject forbidthing;
	[HideInInspector]
	public GameObject soundman;
	public GameObject teachobj;

	private void Awake() {
		touchpoint.gameObject.SetActive(false);
		dragpoint.gameObject.SetActive(false);
		for (int i = 0; i < aimarr.Length; i++)
		{
			aimarr[i].gameObject.SetActive(false);
		}
		// Starts a timed custom event keyed by ConstData.mta_raid_time.
		CxMta.Instance.TrackCustomBeginKVEvent(ConstData.mta_raid_time, new Dictionary<string, string>());
	}
	// Use this for initialization
	void Start () {
		forbidthing.SetActive(false);
		Application.targetFrameRate=30;
		shootbtn = false;
		// Requires a scene object named mycan; pointer positions are projected onto it.
		m_canvas = GameObject.Find("mycan").GetComponent<RectTransform>();
		atkshow.text = string.Empty + datame.atk;
		lifeshow.text = string.Empty + datame.life;
		soundman = GameObject.Find("soundcontroller");
	}
	void Update () {
		// Runs one second after btnreset started the next round, clearing shootbtn and setting
		// aimphase back to 0 so a new press is accepted.
		if(Time.time-timer>1 && timerbtn && shootbtn){
			timerbtn=false;
			shootbtn=false;
			if(forbidthing.active){
				forbidthing.SetActive(false);
			}
			aimphase=0;
		}
	}
	/// <summary>
	/// 0 means idle, 1 aiming after pointer down, 2 thrown; each pointer handler checks it together
	/// with shootbtn.
	/// </summary>
	public int aimphase;
	public void OnDrag(PointerEventData pointerEventData){
		//拖动按钮
		if(aimphase==1 && !shootbtn){
			Vector3 point;
			RectTransformUtility.ScreenPointToWorldPointInRectangle (m_canvas, pointerEventData.position, pointerEventData.enterEventCamera, out point);

			//屏幕坐标系转化为transform坐标系
			Vector2 dragPoint = RT.InverseTransformPoint(point);
			// The angle is measured from up to the vector running from the drag point back to the
			// start, so the throw goes opposite to the drag. A drag to the right of the start,
			// closer than s_minAngle to vertical, or shorter than s_disMin is ignored, and the
			// markers keep their last position.
			float angle=Vector2.Angle(m_startPoint - dragPoint,Vector2.up); 
			if(dragPoint.x>m_startPoint.x ||angle<datame.s_minAngle ||angle>180-datame.s_minAngle ||Vector2.Distance(dragPoint,m_startPoint)<datame.s_disMin)
				return;
			m_currentPoint = dragPoint;
			dragpoint.transform.localPosition=m_ui.InverseTransformPoint(point);
			//发射角度
			float ang=angle/180*Mathf.PI;
			//发射力度
			float force=Mathf.Min(Vector2.Distance(m_startPoint,m_currentPoint)/datame.s_disMaxForce,1);
			//总速度
			float speed=ConstData.s_weapen.speed*force;

			// A pure leftward drag gives an angle of 90, which puts all the speed in x. Force
			// grows linearly with distance up to s_disMaxForce, so a drag of half that distance
			// gives half speed.
			float x=speed*Mathf.Sin(ang);
			float y=speed*Mathf.Cos(ang);
			float g=ConstData.s_weapen.weapongravity;

			float timecontrol = 0;
			float timestep = 0.08f;
			for (int i = 0; i < aimarr.Length; i++)
			{
				if(!aimarr[i].gameObject.activeSelf){
					aimarr[i].gameObject.SetActive(true);
				}
				// Dot i shows the position after (i+1)*0.08 time units: launch point plus velocity
				// times t plus g*t*t/2. The sign of weapongravity sets which way the arc bends.
				timecontrol+=timestep;
				float xpos = datame.posbladex+ x*(timecontrol);
				float ypos=datame.posbladey + y*(timecontrol) + g*Mathf.Pow(timecontrol,2)/2;
				aimarr[i].anchoredPosition=new Vector2(xpos,ypos);
			}
		}
	}

	public void OnPointerDown (PointerEventData pointerEventData) {
		if(aimphase==0 && !shootbtn){
			Vector3 point;
			RectTransformUtility.ScreenPointToWorldPointInRectangle (m_canvas, pointerEventData.position, pointerEventData.enterEventCamera, out point);
			m_currentPoint = m_startPoint = RT.InverseTransformPoint(point);
			Debug.Log("pos:x="+m_startPoint.x+";y="+m_startPoint.y);
			touchpoint.anchoredPosition=m_ui.InverseTransformPoint(point);
			dragpoint.anchoredPosition=m_ui.InverseTransformPoint(point);
			touchpoint.gameObject.SetActive(true);
			dragpoint.gameObject.SetActive(true);
			// Animator state 1 is aiming, 2 is thrown and 0 is idle.
			myctrl.SetInteger("state",1);
			weapons[PlayerData.Data.currentWeapenID].SetActive(true);
			aimphase = 1;
		}
	}


	public void OnPointerUp (PointerEventData pointerEventData) {
		if(aimphase==1 && !shootbtn){
			for (int i = 0; i < aimarr.Length; i++)
			{
				aimarr[i].gameObject.SetActive(false);
			}
			foreach(var a in weapons){
				a.SetActive(false);
			}
			touchpoint.gameObject.SetActive(false);
			dragpoint.gameObject.SetActive(false);
			Vector3 point;
			RectTransformUtility.ScreenPointToWorldPointInRectangle (m_canvas, pointerEventData.position, pointerEventData.enterEventCamera, out point);//屏幕坐标系转化为transform坐标系
			Vector2 dragPoint = RT.InverseTransformPoint(point);
			float angle=Vector2.Angle(m_startPoint - dragPoint,Vector2.up); 
			// A release that fails the same checks as OnDrag cancels the aim, and nothing is
			// thrown.
			if(dragPoint.x>m_startPoint.x ||angle<datame.s_minAngle ||angle>180-datame.s_minAngle ||Vector2.Distance(dragPoint,m_startPoint)<datame.s_disMin){
				myctrl.SetInteger("state",0);
				aimphase=0;
				return;
			}
			m_currentPoint = dragPoint;
			teachobj.SendMessage("showteach");
			float ang=angle/180*Mathf.PI;
			float force=Mathf.Min(Vector2.Distance(m_startPoint,m_currentPoint)/datame.s_disMaxForce,1);
			float speed=ConstData.s_weapen.speed*force;

			float x=speed*Mathf.Sin(ang);
			float y=speed*Mathf.Cos(ang);

			// Each extra projectile gets 0.9 times the previous velocity; with three, the speeds
			// are 1, 0.9 and 0.81 times the aimed throw.
			for(int i=0;i<ConstData.s_weapen.weaponnum;i++){
				GameObject mygameobj =Resources.Load<GameObject> ("weapon/"+ConstData.s_weapen.view);
				GameObject mytempobj=Instantiate (mygameobj);
				baseWeapon mybasewepon=mytempobj.GetComponent<baseWeapon>();
				if(mybasewepon==null)
					mybasewepon=mytempobj.AddComponent<baseWeapon>();
				mybasewepon.RT.SetParent(m_arRoot);
				mybasewepon.RT.localScale = Vector2.one;
				mybasewepon.RT.anchoredPosition =new Vector2(datame.posbladex,datame.posbladey);
				mybasewepon.SetData(ConstData.s_weapen,x,y);
				x*=0.9f;y*=0.9f;
			}
			// Clears the counters that btnreset uses to count finished projectiles for this throw.
			resetnum=0;
			datame.paraweaponnum=0;
			shootbtn=true;
			if(!forbidthing.active){
				forbidthing.SetActive(true);
				forbidthing.GetComponent<Animation>().Stop();
				forbidthing.GetComponent<Animation>().Play("forbid");
			}
			soundman.SendMessage("playaudio","throw");
			myctrl.SetInteger("state",2);
			aimphase=2;
		}
	}

	public void btnreset(){
		// On a win, deadbtn stops this block from running twice. It restores normal time, shows
		// winp under stage, destroys the object tagged gamep, and unlocks the next level in
		// PlayerPrefs unless the level is already maxlevelnum.
		if(datame.killnum==datame.targetkillnum){
			if(!deadbtn){
				Debug.Log("win!!!");
				deadbtn=true;
				Time.timeScale=1;
				GameObject winpref=Resources.Load<GameObject>("winp");
				GameObject winpanel= Instantiate(winpref);
				winpanel.transform.SetParent(GameObject.Find("stage").transform);//设置父物体
				winpanel.transform.localScale=new Vector2(1,1);
				winpanel.transform.localPosition=new Vector2(0,0);
				DestroyObject(GameObject.FindGameObjectWithTag("gamep"));
				if(datame.levelnum<datame.maxlevelnum){
					datame.levelnum++;
					PlayerPrefs.SetInt("levelnum",datame.levelnum);
				}
			}
		}else if(shootbtn){
			resetnum ++;
			// The round needs weaponnum + paraweaponnum calls; with 3 projectiles and
			// paraweaponnum 0, the third call makes resetnum 3, which is greater than 2.
			if(resetnum>ConstData.s_weapen.weaponnum-1+datame.paraweaponnum){
				timer=Time.time;
				timerbtn=true;
				// para -1 places the new column. Then every child of thingsdad gets move 1 and
				// resetactbtn, and attack returns to the value saved in thingsmaker.Awake.
				thingsdad.GetComponent<thingsmaker>().createfunc2(-1,false);
				thingsdad.BroadcastMessage("move",1);
				thingsdad.BroadcastMessage("resetactbtn");
				datame.atk=datame.atkbackup;
				atkshow.text=string.Empty+datame.atk;
				resetnum=0;
				datame.paraweaponnum=0;
			}
		}
	}
	private bool deadbtn;



	/// <summary>
	/// Hides the markers and weapons and resets the animator while no throw is in flight; aimphase
	/// is left unchanged.
	/// </summary>
	public void OnPointerExit (PointerEventData eventData) {
		Debug.Log ("OnPointerExit");
		if(!shootbtn){
			myctrl.SetInteger("state",0);
			touchpoint.gameObject.SetActive(false);
			dragpoint.gameObject.SetActive(false);
			for (int i = 0; i < aimarr.Length; i++)
			{
				aimarr[i].gameObject.SetActive(false);
			}
			foreach(var a in weapons){
				a.SetActive(false);
			}
		}
	}
}
