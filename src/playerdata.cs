/*
 * Holds the player's saved progress: coin total, chosen weapon, owned weapon ids and a first-run
 * date string. It lives in one static instance that is stored as JSON under a single PlayerPrefs
 * key. Data loads that instance on first access. If nothing is stored, the JSON gives null,
 * forceVersion differs or nowdate is empty, it replaces the instance with a fresh record and saves
 * it at once. Save writes only that static instance.
 */
using UnityEngine;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;

public class PlayerData {
	static public int FORCE_VERSION = 0;
	//パブリック
	public int totalcoin;
	public int currentWeapenID = -1;
	public string nowdate = string.Empty;
	public List<int> weapons = new List<int>();
	public int forceVersion;
	/// <summary>
	/// 武器を追加.
	/// </summary>
	public void AddWeapon(int id){
		// A duplicate id is ignored and causes no save.
		if(!weapons.Contains(id)){
			weapons.Add(id);
            Save();
        }
	}
	/// <summary>
	/// 武器を持っているかどうか.
	/// </summary>
	public bool HaveWeapon(int id){
		return weapons.Contains(id);
	}
	/// <summary>
	/// シンスタンス.
	/// </summary>
	static public PlayerData Data{
		get{
			if(_data == null){
				if(PlayerPrefs.HasKey(KEY)){
					string json = PlayerPrefs.GetString(KEY);
					_data = JsonConvert.DeserializeObject<PlayerData>(json);
				}
				//初期化
				if(_data == null || _data.forceVersion != FORCE_VERSION || _data.nowdate.Length == 0){
					_data = new PlayerData();
					_data.forceVersion = FORCE_VERSION;
                    _data.nowdate = DateTime.Now.ToString();
					Save();
				}
			}
			return _data;
		}
	}

	static private PlayerData _data;
	const string KEY = "_player_data";
	
	/// <summary>
	/// 初期する.
	/// </summary>
	static public void Clean(){
		_data = new PlayerData();
		_data.nowdate = DateTime.Now.ToString();
        Save();
	}
	
	/// <summary>
	/// 保存.
	/// </summary>
	static public void Save(){
		if(_data != null){
			string json = JsonConvert.SerializeObject(_data);
			PlayerPrefs.SetString(KEY, json);
		}
	}

}
