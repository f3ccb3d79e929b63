/*
 * In debug mode, shows a panel that can be switched on and off. The panel lists editable rows, and
 * each row's setter writes back into tuning values, the current weapon, or saved player data.
 * Awake destroys the whole object when the debug flag is off, and otherwise hides the panel.
 * Start, and each opening of the panel, calls fresh, which clears the list and rebuilds every row
 * from the prefab. Rows show the values read at that refresh, so changes made elsewhere appear
 * only after the next refresh.
 */
using System;
using UnityEngine;

public class DebugPanel : MonoBehaviour
{
	public GameObject m_panel = null;
	public GameObject pfb_property = null;

	public RectTransform m_list = null;
    
    private void Awake()
	{
		if(!ConstData.debug){

			GameObject.DestroyObject(this.gameObject);
			return;
		}
		m_panel.SetActive(false);
	}
	private void Start()
	{
		fresh();
	}
	/// <summary>
	/// 刷新
	/// </summary>
	private void fresh(){
		var count = m_list.childCount;
		for(var i = count - 1 ;i >= 0; i -- )
		{
			GameObject.DestroyObject(m_list.GetChild(i).gameObject);
		}
		// Each row's setter runs when that row's OK is pressed, not during this refresh.
		this.addProperty("life",datame.life,(int v)=>{
			datame.life = v;
		});
		this.addProperty("s_minAngle",datame.s_minAngle,(float v)=>{	
			datame.s_minAngle = v;
		});
		this.addProperty("s_disMin",datame.s_disMin,(float v)=>{		
			datame.s_disMin = v;
		});
		this.addProperty("s_disMaxForce",datame.s_disMaxForce,(float v)=>{
			datame.s_disMaxForce = v;
		});

		// Weapon rows, coin rows and date rows all appear only when a current weapon is set.
		if(ConstData.s_weapen!=null){
			this.addProperty("weaponid",ConstData.s_weapen.weaponid,(int v)=>{
				// An id not found in the table leaves the current weapon unchanged. The other
				// weapon setters read ConstData.s_weapen when they run, so after a switch they
				// edit the new weapon while still showing the old values.
				var t = table_weapen.getDataByID(v);
				if(t!=null){
					ConstData.s_weapen = t;
				}
			});
			this.addProperty("weapon speed",ConstData.s_weapen.speed,(float v)=>{
				ConstData.s_weapen.speed = v;
			});
			this.addProperty("force speed",ConstData.s_weapen.forceSpeed,(float v)=>{
				ConstData.s_weapen.forceSpeed = v;
			});
			this.addProperty("weaponnum",ConstData.s_weapen.weaponnum,(int v)=>{
				ConstData.s_weapen.weaponnum = v;
			});
			this.addProperty("weaponatk0",ConstData.s_weapen.weaponatk0,(int v)=>{
				ConstData.s_weapen.weaponatk0 = v;
			});
			this.addProperty("weaponatkstep",ConstData.s_weapen.weaponatkstep,(int v)=>{
				ConstData.s_weapen.weaponatkstep = v;
			});
			this.addProperty("weaponlife0",ConstData.s_weapen.weaponlife0,(int v)=>{
				ConstData.s_weapen.weaponlife0 = v;
			});
			this.addProperty("weaponlifestep",ConstData.s_weapen.weaponlifestep,(int v)=>{
				ConstData.s_weapen.weaponlifestep = v;
			});
			this.addProperty("weapongravity",ConstData.s_weapen.weapongravity,(float v)=>{
				ConstData.s_weapen.weapongravity = v;
			});
			this.addProperty("金币",PlayerData.Data.totalcoin,(int v)=>{
				// Saving right away stores the coin change.
				PlayerData.Data.totalcoin = v;
				PlayerData.Save();
			});
			// Both date setters use this parsed date, so each edit starts from the stored date as
			// of the last refresh.
			DateTime date = DateTime.Parse(PlayerData.Data.nowdate);
			this.addProperty("首登月份",date.Month,(int v)=>{
				// Year and day come from the date read at refresh, and the time is reset to
				// midnight. A day past the new month's length becomes its last day.
				DateTime _date = new DateTime(date.Year,v,Math.Min(date.Day,DateTime.DaysInMonth(date.Year,v)),0,0,0);
				PlayerData.Data.nowdate = _date.ToString();
				PlayerData.Save();
			});
			this.addProperty("首登日",date.Day,(int v)=>{
				// The year and month are kept, and only the day is replaced.
				DateTime _date = new DateTime(date.Year,date.Month,v,0,0,0);
				PlayerData.Data.nowdate = _date.ToString();
				PlayerData.Save();
			});
		}
	}

	private void addProperty(string title,string value,System.Action<string> func){
		var item = this.getPropertyItem();
		item.SetData(title,value,func);
	}
	private void addProperty(string title,int value,System.Action<int> func){
		var item = this.getPropertyItem();
		item.SetData(title,value,func);
	}
	private void addProperty(string title,float value,System.Action<float> func){
		var item = this.getPropertyItem();
		item.SetData(title,value,func);
	}

	/// <summary>
	///  获取一个新的对象
	/// </summary>
	private debug_property getPropertyItem(){
		// Setting the clone active lets it show even if the template is inactive. Resetting the
		// scale undoes any scale carried over by reparenting.
		var child = GameObject.Instantiate(pfb_property);
		var item = child.GetComponent<debug_property>();
		item.RT.SetParent(m_list);
		child.SetActive(true);
		item.RT.localScale = Vector2.one;
		return item;
	}


	/// <summary>
	/// 点击了调试按钮
	/// </summary>
	public void OnDebug(){
		//更新按钮状态
		m_panel.SetActive(!m_panel.activeSelf);
		//刷新
		if(m_panel.activeSelf)
		{
			// Rows are rebuilt only on opening, so they show the values current at that moment.
			this.fresh();
		}
	}


	//清理缓存
	public void OnCleanAll(){
		// Removes every PlayerPrefs key, not only the keys this panel edits.
		PlayerPrefs.DeleteAll();
	}
}
