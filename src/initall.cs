/*
 * Runs once at startup. It sets 30 fps and loads the weapon table, then picks the saved weapon, or
 * the default one, which it grants and saves. It then reads the saved upgrade levels, derives
 * their final values into datame, clamps the level and opens the start panel under "stage".
 */
using UnityEngine;

public class initall : MonoBehaviour {

	// Use this for initialization
	void Start () {
		initgame ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void initgame(){
		Application.targetFrameRate = 30;
		
		table_weapen.Init ();
		ConstData.s_weapen = table_weapen.getDataByID (PlayerData.Data.currentWeapenID);
		if (ConstData.s_weapen == null) 
		{
			PlayerData.Data.currentWeapenID = table_weapen.s_defaultID;
			ConstData.s_weapen = table_weapen.getDataByID (PlayerData.Data.currentWeapenID);
			// If even the default weapon is missing, everything after this is skipped: no final
			// values and no start panel.
			if(ConstData.s_weapen==null) return;

			PlayerData.Data.AddWeapon(PlayerData.Data.currentWeapenID);
			PlayerData.Save();
		}
		
		datame.atklv=PlayerPrefs.GetInt("atklv",1);
		datame.lifelv=PlayerPrefs.GetInt("lifelv",1);
		datame.fightcoinlv=PlayerPrefs.GetInt("fightcoinlv",1);
		datame.staycoinlv=PlayerPrefs.GetInt("staycoinlv",1);
		// For example, atklv 3 gives 1 + 2·1 = 3.
		datame.atkfinal=datame.atkup0+(datame.atklv-1)*datame.atkupstep;
		datame.lifefinal=datame.lifeup0+(datame.lifelv-1)*datame.lifeupstep;
		datame.fightfinal=datame.fightup0+(datame.fightcoinlv-1)*datame.fightupstep;
		datame.stayfinal=datame.stayup0+(datame.staycoinlv-1)*datame.stayupstep;
		datame.levelnum=PlayerPrefs.GetInt("levelnum",1);
		// Keeps a saved level above maxlevelnum within range.
		datame.levelnum=Mathf.Min(datame.levelnum,datame.maxlevelnum);

		GameObject a=Resources.Load<GameObject>("startp");
		GameObject b=Object.Instantiate<GameObject>(a);
		b.transform.SetParent(GameObject.Find ("stage").transform);
		b.transform.localScale=new Vector2(1f,1f);
		b.transform.localPosition=new Vector2(0f,0f);
	}
}
