/*
 * Builds a level's targets from a comma-separated text resource and places them as UI children of
 * this object, six rows per column. Awake resets the shared datame run stats and reads both the
 * level records and the per-level kill target, and Start loads the prefabs. The first Update at
 * least 0.1 seconds after Start lays out three columns that slide in from the right. Later columns
 * come from calls to createfunc2, such as the one in touchfunc.btnreset. Each call uses the next
 * six slot numbers through the countnum and arrnum cursors, so records must be in ascending slot
 * order. Update also ends a slow-motion period by setting Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class thingsmaker : MonoBehaviour {
	private GameObject appleobj;
	private GameObject atkobj;
	private GameObject moveobj;
	private GameObject hpobj;
	private GameObject crownobj;
	/// <summary>
	/// Each level record spans four comma-separated fields: slot number, type code, life and coin
	/// count. Only some type codes read the last two fields, but every record still takes up four
	/// fields.
	/// </summary>
	private int steplength=4;
	/// <summary>
	/// Horizontal offset subtracted from every spawn x, taken from datame.parawidth0 in Start.
	/// </summary>
	private int parax;
	/// <summary>
	/// Start time; Update waits 0.1 seconds past it before the first spawn.
	/// </summary>
	private float timer;
	/// <summary>
	/// Set once the opening three columns have been spawned, so Update spawns them only once.
	/// </summary>
	private bool btn1;
	/// <summary>
	/// Flat field list of the current level file; record n begins at str[n*steplength].
	/// </summary>
	private string[] str;
	/// <summary>
	/// Kill targets, one per level, indexed by levelnum-1.
	/// </summary>
	private string[] str2;
	/// <summary>
	/// Slot cursor: goes up by one for each row of every createfunc2 call, six per call, whether or
	/// not a record matches.
	/// </summary>
	private int countnum=0;
	/// <summary>
	/// Index of the next unread record; it moves on only when that record's slot equals countnum.
	/// </summary>
	private int arrnum=0;

	private GameObject tobigobj;
	private GameObject tosmallobj;
	private GameObject wallobj;

	private GameObject shorikanobj;
	private GameObject caidaoobj;
	private GameObject guoobj;
	private GameObject katanaobj;
	private GameObject brickobj;

	//数组合成关卡，有碰撞的物体单独合成

	void Awake(){
		// Resets the shared run state. Because Awake runs before Start, touchfunc.Start shows the
		// life and attack set here. atkbackup keeps the starting attack so touchfunc.btnreset can
		// restore it after each round.
		datame.num = 0;
		datame.score = 0;
		datame.life=ConstData.s_weapen.weaponlife0+datame.lifefinal;
		datame.atk=ConstData.s_weapen.weaponatk0+datame.atkfinal;
		datame.atkbackup = datame.atk;
		datame.killnum = 0;
		// Level files are named by their number under the level resource folder, while level/index
		// holds one kill target per level.
		TextAsset binAsset = Resources.Load ("level/"+datame.levelnum) as TextAsset;
		str=binAsset.text.Split(',');//将读取的文本转换成数组，以逗号分割
		TextAsset binAsset2 = Resources.Load ("level/index") as TextAsset;
		str2 = binAsset2.text.Split(',');//将读取的文本转换成数组，以逗号分割
		// levelnum is 1-based here: level 1 reads str2[0].
		datame.targetkillnum=int.Parse(str2[datame.levelnum-1]);
	}
	// Use this for initialization
	void Start () {
		parax = datame.parawidth0;
		appleobj = Resources.Load<GameObject>("apple");
		atkobj = Resources.Load<GameObject>("atkup");
		moveobj = Resources.Load<GameObject>("moveme");
		hpobj = Resources.Load<GameObject>("hpup");
		crownobj = Resources.Load<GameObject>("crownup");

		tobigobj = Resources.Load<GameObject>("tobig");
		tosmallobj = Resources.Load<GameObject>("tosmall");
		// Type code 7 uses the prefab named apple2.
		wallobj = Resources.Load<GameObject>("apple2");

		shorikanobj = Resources.Load<GameObject>("shorikanplus");
		caidaoobj = Resources.Load<GameObject>("caidaoplus");
		guoobj = Resources.Load<GameObject>("guoplus");
		katanaobj = Resources.Load<GameObject>("katanaplus");
		brickobj = Resources.Load<GameObject>("brickplus");
		timer = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Spawns columns para 0, 1 and 2 with move set, which uses slots 0 to 17 of the level
		// file.
		if (!btn1 && timer + 0.1f < Time.time) {
			btn1 = true;
			for(int para=0;para<3;para++){
				createfunc2 (para,true);
			}
		}
		// Slow motion is switched on through datame.slowmotionbtn and slowmotionstarttime. The
		// 0.15 second limit is measured in Time.time, which runs slower while timeScale is below
		// 1.
		if(Time.time-datame.slowmotionstarttime>0.15f && datame.slowmotionbtn){
			datame.slowmotionbtn=false;
			Time.timeScale=1;
		}
	}

	/// <summary>
	/// Spawns one column. For each of the six rows i, it checks whether the next unread record's
	/// slot equals countnum and, if so, creates the object its type code names and places it. para
	/// picks the column offset through datame.posstep. For example, on the second call countnum
	/// runs from 6 to 11, so a record "8,1,3,2" spawns an apple at row 2 with life 3 and 2 coins,
	/// at y = 150*2 - 300 = 0.
	/// </summary>
	public void createfunc2(int para,bool move=false){
		// Requires a scene object named combochecker; it is sent fadecombo at the start of every
		// column.
		GameObject.Find ("combochecker").SendMessage ("fadecombo");
		for(int i=0;i<6;i++){
			// The length check stops reading once the records run out; after that, rows are still
			// counted but stay empty.
			if(str.Length>steplength*arrnum && (int.Parse(str[arrnum*steplength])==countnum)){
				Debug.Log (countnum+"号有怪");
				GameObject mythingObj = null;
				// Type codes: 1, 3 and 4 are apples that read life and coins, and 3 and 4 also
				// send setshield true or false. Code 7 is a wall that reads life only. Codes 2, 5
				// and 6 take no parameters.
				switch (str[arrnum*steplength+1])
				{
				case "1":
					mythingObj = Instantiate (appleobj);
					mythingObj.SendMessage ("setlife", int.Parse (str [arrnum * steplength + 2]));
					mythingObj.SendMessage ("setcoinnum", int.Parse (str [arrnum * steplength + 3]));
					break;
				case "2":
					mythingObj = Instantiate (atkobj);
					break;
				case "3":
					mythingObj = Instantiate (appleobj);
					mythingObj.SendMessage ("setlife", int.Parse (str [arrnum * steplength + 2]));
					mythingObj.SendMessage ("setcoinnum", int.Parse (str [arrnum * steplength + 3]));
					mythingObj.SendMessage ("setshield", true);
					break;
				case "4":
					mythingObj = Instantiate (appleobj);
					mythingObj.SendMessage ("setlife", int.Parse (str [arrnum * steplength + 2]));
					mythingObj.SendMessage ("setcoinnum", int.Parse (str [arrnum * steplength + 3]));
					mythingObj.SendMessage ("setshield", false);
					break;
				case "5":
					mythingObj = Instantiate (tobigobj);
					break;
				case "6":
					mythingObj = Instantiate (tosmallobj);
					break;
				case "7":
					mythingObj = Instantiate (wallobj);
					mythingObj.SendMessage ("setlife", int.Parse (str [arrnum * steplength + 2]));
					break;
				// For these codes, the last digit plus one is the argument. Codes 20 to 27 send
				// resetforce 1 to 8. Each ten from 40 to 80 sends initdirection 1 to 8 to its own
				// prefab.
				case "20":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 1);
					break;
				case "21":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 2);
					break;
				case "22":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 3);
					break;
				case "23":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 4);
					break;
				case "24":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 5);
					break;
				case "25":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 6);
					break;
				case "26":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 7);
					break;
				case "27":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 8);
					break;
				case "40":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 1);
					break;
				case "41":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 2);
					break;
				case "42":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 3);
					break;
				case "43":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 4);
					break;
				case "44":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 5);
					break;
				case "45":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 6);
					break;
				case "46":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 7);
					break;
				case "47":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 8);
					break;
				case "50":
					mythingObj = Instantiate (caidaoobj);
					mythingObj.SendMessage ("initdirection", 1);
					break;
				case "51":
					mythingObj = Instantiate (caidaoobj);
					mythingObj.SendMessage ("initdirection", 2);
					break;
				case "52":
					mythingObj = Instantiate (caidaoobj);
					mythingObj.SendMessage ("initdirection", 3);
					break;
				case "53":
					mythingObj = Instantiate (caidaoobj);
					mythingObj.SendMessage ("initdirection", 4);
					break;
				case "54":
					mythingObj = Instantiate (caidaoobj);
					mythingObj.SendMessage ("initdirection", 5);
					break;
				case "55":
					mythingObj = Instantiate (caidaoobj);
					mythingObj.SendMessage ("initdirection", 6);
					break;
				case "56":
					mythingObj = Instantiate (caidaoobj);
					mythingObj.SendMessage ("initdirection", 7);
					break;
				case "57":
					mythingObj = Instantiate (caidaoobj);
					mythingObj.SendMessage ("initdirection", 8);
					break;
				case "60":
					mythingObj = Instantiate (guoobj);
					mythingObj.SendMessage ("initdirection", 1);
					break;
				case "61":
					mythingObj = Instantiate (guoobj);
					mythingObj.SendMessage ("initdirection", 2);
					break;
				case "62":
					mythingObj = Instantiate (guoobj);
					mythingObj.SendMessage ("initdirection", 3);
					break;
				case "63":
					mythingObj = Instantiate (guoobj);
					mythingObj.SendMessage ("initdirection", 4);
					break;
				case "64":
					mythingObj = Instantiate (guoobj);
					mythingObj.SendMessage ("initdirection", 5);
					break;
				case "65":
					mythingObj = Instantiate (guoobj);
					mythingObj.SendMessage ("initdirection", 6);
					break;
				case "66":
					mythingObj = Instantiate (guoobj);
					mythingObj.SendMessage ("initdirection", 7);
					break;
				case "67":
					mythingObj = Instantiate (guoobj);
					mythingObj.SendMessage ("initdirection", 8);
					break;
				case "70":
					mythingObj = Instantiate (katanaobj);
					mythingObj.SendMessage ("initdirection", 1);
					break;
				case "71":
					mythingObj = Instantiate (katanaobj);
					mythingObj.SendMessage ("initdirection", 2);
					break;
				case "72":
					mythingObj = Instantiate (katanaobj);
					mythingObj.SendMessage ("initdirection", 3);
					break;
				case "73":
					mythingObj = Instantiate (katanaobj);
					mythingObj.SendMessage ("initdirection", 4);
					break;
				case "74":
					mythingObj = Instantiate (katanaobj);
					mythingObj.SendMessage ("initdirection", 5);
					break;
				case "75":
					mythingObj = Instantiate (katanaobj);
					mythingObj.SendMessage ("initdirection", 6);
					break;
				case "76":
					mythingObj = Instantiate (katanaobj);
					mythingObj.SendMessage ("initdirection", 7);
					break;
				case "77":
					mythingObj = Instantiate (katanaobj);
					mythingObj.SendMessage ("initdirection", 8);
					break;
				case "80":
					mythingObj = Instantiate (brickobj);
					mythingObj.SendMessage ("initdirection", 1);
					break;
				case "81":
					mythingObj = Instantiate (brickobj);
					mythingObj.SendMessage ("initdirection", 2);
					break;
				case "82":
					mythingObj = Instantiate (brickobj);
					mythingObj.SendMessage ("initdirection", 3);
					break;
				case "83":
					mythingObj = Instantiate (brickobj);
					mythingObj.SendMessage ("initdirection", 4);
					break;
				case "84":
					mythingObj = Instantiate (brickobj);
					mythingObj.SendMessage ("initdirection", 5);
					break;
				case "85":
					mythingObj = Instantiate (brickobj);
					mythingObj.SendMessage ("initdirection", 6);
					break;
				case "86":
					mythingObj = Instantiate (brickobj);
					mythingObj.SendMessage ("initdirection", 7);
					break;
				case "87":
					mythingObj = Instantiate (brickobj);
					mythingObj.SendMessage ("initdirection", 8);
					break;
				// Adding 1000 to a code in the 20s or 40s gives the same object plus a setshield
				// message with no argument.
				case "1020":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 1);
					mythingObj.SendMessage ("setshield");
					break;
				case "1021":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 2);
					mythingObj.SendMessage ("setshield");
					break;
				case "1022":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 3);
					mythingObj.SendMessage ("setshield");
					break;
				case "1023":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 4);
					mythingObj.SendMessage ("setshield");
					break;
				case "1024":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 5);
					mythingObj.SendMessage ("setshield");
					break;
				case "1025":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 6);
					mythingObj.SendMessage ("setshield");
					break;
				case "1026":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 7);
					mythingObj.SendMessage ("setshield");
					break;
				case "1027":
					mythingObj = Instantiate (moveobj);
					mythingObj.SendMessage ("resetforce", 8);
					mythingObj.SendMessage ("setshield");
					break;
				case "1040":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 1);
					mythingObj.SendMessage ("setshield");
					break;
				case "1041":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 2);
					mythingObj.SendMessage ("setshield");
					break;
				case "1042":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 3);
					mythingObj.SendMessage ("setshield");
					break;
				case "1043":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 4);
					mythingObj.SendMessage ("setshield");
					break;
				case "1044":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 5);
					mythingObj.SendMessage ("setshield");
					break;
				case "1045":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 6);
					mythingObj.SendMessage ("setshield");
					break;
				case "1046":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 7);
					mythingObj.SendMessage ("setshield");
					break;
				case "1047":
					mythingObj = Instantiate (shorikanobj);
					mythingObj.SendMessage ("initdirection", 8);
					mythingObj.SendMessage ("setshield");
					break;
				}
			

				// SetParent keeps the world scale, so localScale is reset to 1 afterwards.
				RectTransform mytf=mythingObj.GetComponent<RectTransform>();
				mytf.SetParent(this.transform);
				mytf.localScale = new Vector2(1,1);
				if(move){
					// Moving spawns start 300 units to the right of their final spot and slide to
					// it. Here the column offset is added, so para 0, 1 and 2 sit at increasing x.
					Vector2 pos = new Vector2 (datame.posx-350 + datame.posstep * para - parax, 150 * i - 300);
					pos.x+=300;
					mytf.anchoredPosition = pos;
					mytf.gameObject.AddComponent<UIBaseItem>().runAction(new AcMoveTo(1,pos.x-300,pos.y,0));
				}else{
					// Without move, the column offset is subtracted instead. The call from
					// btnreset with para -1 therefore lands at datame.posx + datame.posstep -
					// parax.
					Vector2 pos = new Vector2 (datame.posx - datame.posstep * para - parax, 150 * i - 300);
					mytf.anchoredPosition = pos;
					
				}
				// Advances only on a match, so a record whose slot number has already passed would
				// never match and would hold back every later record.
				arrnum++;
			}
			countnum++;
		}
	}
	/// <summary>
	/// Builds a random column. Each of the six rows gets an object with a 50% chance, chosen by
	/// Random.Range(0,60): 0-1 crown (2 in 60), 2-6 hp (5), 7-9 atk (3), 10-34 moveobj (25) and
	/// 35-59 apple (25). It uses neither the level records nor the slot cursors.
	/// </summary>
	public void createfunc(int para,bool move=false){

		for (int i=0;i<6;i++){
			if((Random.Range (0, 2))==1){
				int type=Random.Range (0,60);
				GameObject tempobj=null;
				if(type<2){
					tempobj=Instantiate(crownobj);
				}else if(type<7){
					tempobj=Instantiate(hpobj);
				}else if(type<10){
					tempobj=Instantiate(atkobj);
				}else if(type<35){
					tempobj=Instantiate(moveobj);
				}else{
					tempobj=Instantiate(appleobj);
				}
				RectTransform mytf=tempobj.GetComponent<RectTransform>();
				mytf.SetParent(this.transform);
				mytf.localScale = new Vector2(1,1);
				// Unlike createfunc2, the column offset is subtracted in both branches. With move,
				// the object starts 300 units to the right and slides back to pos.
				Vector2 pos = new Vector2 (datame.posx - datame.posstep * para - parax, 150 * i - 300);
				if(move){
					pos.x+=300;
					mytf.anchoredPosition = pos;
					mytf.gameObject.AddComponent<UIBaseItem>().runAction(new AcMoveTo(1,pos.x-300,pos.y,0));
				}else{
					mytf.anchoredPosition = pos;

				}
			}
		}
	}

}
