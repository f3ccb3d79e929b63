/*
 * Loads the weapon table from the text asset table/weapen into a static dictionary keyed by weapon
 * id. Init must run before getDataByID. Init clears the dictionary, drops the header line and
 * skips rows whose first cell contains #. It parses every other row by a fixed column order and
 * records the first weapon flagged as got as s_defaultID. getDataByID returns null for an id that
 * is not loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using System.Globalization;

public class table_weapen {
	//静的パブリック
	public static Dictionary<int, Data> s_datas = new Dictionary<int, Data>();
	//静的プライベート
	static private string AssetName = "table/weapen";
	//データ構造
	public class Data{
		public int 		weaponid;
        public float        speed;
        public float           forceSpeed;
		public string 	name = string.Empty;
		public string 	desc = string.Empty;
		public string 	view = string.Empty;
        public bool weaponisget;
        public int			weaponnum = 1;
        public int			weaponatk0= 1;
        public int			weaponatkstep = 1;
        public int			weaponlife0 = 1;
        public int			weaponlifestep = 1;
        public float weapongravity = 1;
        public float weaponaim = 1;
    }
    /// <summary>
    /// -1 until Init finds a weapon flagged as got. Init never resets it, so a later Init keeps the
    /// earlier value.
    /// </summary>
    public static int s_defaultID = -1;
    //関数パブリック
    public static bool Init(){
		s_datas.Clear();
		TextAsset csvFile = Resources.Load<TextAsset>(AssetName);
		// A missing asset is only logged; Init still returns true with an empty table.
		if( csvFile == null ){
			Debug.LogError( AssetName + " is not found." );
		}else{
		
			using (StringReader reader = new StringReader(csvFile.text)) {
			
			//先頭１行はラベル情報なので捨てる
			string line = reader.ReadLine();

			//最後の行までループ
			while( (line = reader.ReadLine()) != null){
				//レコード作成
				Data data = null;
				//コメント以外
				string[] row = Util.SplitCsvLine( line );
				if( !row[ 0 ].Contains("#") ){

					data = new Data();
					int index = 0;
					//パラメータセット
					data.weaponid			= Convert.ToInt32( row[ index++ ] );
					Debug.Log( "load weapon:" + data.weaponid );		
					data.name				= row[ index++ ];
					data.desc				= row[ index++ ];
					data.view				= row[ index++ ];
                    // Floats are parsed with the invariant culture, so a dot is the decimal
                    // separator on any device locale.
                    data.speed               = (float)Convert.ToDouble( row[index++], CultureInfo.InvariantCulture);
                    data.forceSpeed          = (float)Convert.ToDouble(row[index++], CultureInfo.InvariantCulture);
					data.weaponnum 			= Convert.ToInt32(row[ index++ ]);
                    data.weaponatk0          = Convert.ToInt32(row[index++]);
                    data.weaponatkstep        = Convert.ToInt32(row[index++]);
                    data.weaponlife0        = Convert.ToInt32(row[index++]);
                    data.weaponlifestep    = Convert.ToInt32(row[index++]);
                    // Gravity is stored negated, so a value of 2 in the file becomes -2.
                    data.weapongravity        = -(float)Convert.ToDouble(row[index++], CultureInfo.InvariantCulture);
                    data.weaponaim           = (float)Convert.ToDouble(row[index++], CultureInfo.InvariantCulture);
                    // Any value above 0 marks the weapon as got.
                    data.weaponisget        = Convert.ToInt32(row[index++]) > 0;
					// 辞書登録
					if (!s_datas.ContainsKey(data.weaponid))
					{
						s_datas.Add(data.weaponid, data);
					}
                    if (s_defaultID < 0 && data.weaponisget)
                    {
                        s_defaultID = data.weaponid;
                    }
                    Debug.Log("load weapon:" + data.weaponid);
                }
            }
			}
        }
		return true;
	}
	//ID指定でパラメータ取得
	public static Data getDataByID(int id){
		Data data = null;
		s_datas.TryGetValue(id, out data);
		return data;
	}
}
