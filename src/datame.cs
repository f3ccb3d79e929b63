/*
 * Static game state read and written by most scripts: the current run's attack, life, score and
 * kill count, the board layout constants, level progress, upgrade levels with the base and step
 * values used to derive their effects, and the offline coin bank. Nothing here resets by itself
 * between runs.
 */
using UnityEngine;

public class datame{
	public static int atk=1;
	public static int num=0;
	public static int score=0;
	public static int life=2;

	public static int atkbackup=1;
	public static int atkbackup0=1;

	public static float s_minAngle=5f; //小于5度运动 近似真线
	public static float s_disMin=50f;//最小判定距离 也是生成可见投影的地方
	public static float s_disMaxForce=300f;//从1m到2m线性变化

	public static int parawidth0=60;
	public static int posx=920;
	/// <summary>
	/// Distance in anchored units that moveElement slides each item to the left per step.
	/// </summary>
	public static int posstep=180;
	public static bool startbtn=true;
	public static int posbladex=-607;
	public static int posbladey=-283;

	public static int nowdate2=-1;
	public static int paraweaponnum=0;

	public static int[] weaponget=new int[]{0,0,2,1,2,6,1,1999,1,9999};
	public static bool[] weaponisget=new bool[]{true,false,false,false,false};
	public static int levelnum=1;
	public static int maxlevelnum=95;
	public static int atklv=1;
	public static int lifelv=1;
	public static int staycoinlv=1;
	public static int fightcoinlv=1;

		public static int atkupstep=1;

		public static int lifeupstep=1;

		public static int stayupstep=1;

		public static int fightupstep=4;

	/// <summary>
	/// Base values for the upgrades. initall computes each final value as base + (level-1)·step, so
	/// fightcoinlv 3 gives 4 + 2·4 = 12.
	/// </summary>
	public static int atkup0=1;
	public static int lifeup0=1;
	public static int stayup0=1;
	public static int fightup0=4;
	public static int atkpricestep=150;
	public static int lifepricestep=50;
	public static int staypricestep=100;
	public static int fightpricestep=150;
	public static int atkprice0=1000;
	public static int lifeprice0=200;
	public static int stayprice0=400;
	public static int fightprice0=1000;

	/// <summary>
	/// These stay -1 until initall derives them from the saved levels.
	/// </summary>
	public static int atkfinal=-1;
	public static int lifefinal=-1;
	public static int stayfinal=-1;
	public static int fightfinal=-1;
	public static int killnum=0;
	/// <summary>
	/// deadscript declares a win only when killnum equals this exactly.
	/// </summary>
	public static int targetkillnum=1;

	public static bool slowmotionbtn=false;
	public static float slowmotionstarttime=0f;

	public static int coinbanker=0;
	/// <summary>
	/// getcoinbtn's Start caps the bank at stayfinal times this value.
	/// </summary>
	public static int coinbankerpara=500;

}
