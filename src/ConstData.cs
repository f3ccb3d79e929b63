/*
 * Static settings shared by the whole game: a debug switch, the weapon record chosen at startup,
 * and the analytics event names.
 */
using UnityEngine;

public class ConstData
{
    //debug模式
    public static bool debug = false;

    //当前武器
    public static table_weapen.Data s_weapen;

    //屏幕宽比例 用了有若干问题。舍弃
    public static float s_widthScale = 1.0f;

		//mta杀死的自定义事件ID
	public static string mta_Score_At_dead = "Score_At_dead";
	public static string mta_raid_time = "raid_time";
}
