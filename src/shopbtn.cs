/*
 * Drives one weapon entry in the shop. Start reads the weapon's stats from table_weapen and calls
 * resetbtnstate. resetbtnstate uses PlayerData and datame.weaponget to show at most one of the
 * in-use, price, to-use or present markers. shopbtnfunc equips an owned weapon or buys a
 * coin-priced one. It then broadcasts resetbtnstate through fatherobj so every entry refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopbtn : MonoBehaviour {
    public int weaponid;
    public Text atk0;
    public Text atks;
    public Text hp0;
    public Text hps;
    public Text pricetxt;
    public GameObject useing;
    public GameObject touse;
    public GameObject present;
    public GameObject price;
    public Text presenttxt;
    public GameObject fatherobj;

    private table_weapen.Data m_data;
    public GameObject soundman;
    // Use this for initialization
    void Start () {
        m_data = table_weapen.getDataByID(weaponid);
        atk0.text = string.Empty + m_data.weaponatk0;
        atks.text = string.Empty + m_data.weaponatkstep;
        hp0.text = string.Empty + m_data.weaponlife0;
        hps.text = string.Empty + m_data.weaponlifestep;
        resetbtnstate();
        soundman = GameObject.Find("soundcontroller");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void resetbtnstate() {
        useing.SetActive(false);
        price.SetActive(false);
        touse.SetActive(false);
        present.SetActive(false);

        if (PlayerData.Data.currentWeapenID == weaponid)
        {
            useing.SetActive(true);
        }
        else if (!PlayerData.Data.HaveWeapon(weaponid))
        {
            // weaponget holds two ints per weapon. The one at id*2 is the way to get it: 1 is
            // bought with coins, 2 unlocks on a day. The one at id*2+1 is the price or the unlock
            // day, so id 3 reads entries 6 and 7. Any other type shows no marker.
            if (datame.weaponget[weaponid * 2] == 1)
            {
                price.SetActive(true);
                pricetxt.text=string.Empty+datame.weaponget[weaponid*2+1];
            }
            else if (datame.weaponget[weaponid * 2] == 2)
            {
                // Days left is the unlock day minus datame.nowdate2. For example, unlock day 5 on
                // day 2 gives 3 and uses the counted text, while 1 and 2 get their own fixed
                // texts.
                if (datame.weaponget[weaponid * 2 + 1] - datame.nowdate2 > 0) {
                    present.SetActive(true);
                    if (datame.weaponget[weaponid * 2 + 1] - datame.nowdate2 == 1) {
                        presenttxt.text = "明日登录可得";
                    }
                    else if (datame.weaponget[weaponid * 2 + 1] - datame.nowdate2 == 2) {
                        presenttxt.text = "后日登录可得";
                    }
                    else {
                        presenttxt.text = datame.weaponget[weaponid * 2 + 1]-datame.nowdate2 + "日后登录可得";
                    }
                }
                else{
                    // Once the day is reached, simply refreshing the entry grants the weapon and
                    // marks it ready to use.
                    PlayerData.Data.AddWeapon(weaponid);
                    PlayerData.Save();
                    touse.SetActive(true);
                }
            }
        }
        else{
            touse.SetActive(true);
        }
    }

    public void shopbtnfunc() {
        // Tapping the entry already in use does nothing.
        if (PlayerData.Data.currentWeapenID != weaponid) {
            if (PlayerData.Data.HaveWeapon(weaponid))
            {
                soundman.SendMessage("playaudio", "taigoku");
                PlayerData.Data.currentWeapenID = weaponid;
                PlayerData.Save();
                ConstData.s_weapen = table_weapen.getDataByID(weaponid);
                fatherobj.BroadcastMessage("resetbtnstate");
            }
            else if (datame.weaponget[weaponid * 2] == 1) {
                // With too few coins nothing happens. A day-unlock weapon that is not yet owned
                // can't be taken from this method.
                if (PlayerData.Data.totalcoin >= datame.weaponget[weaponid * 2 + 1]) {
                    soundman.SendMessage("playaudio", "taigoku");
                    PlayerData.Data.AddWeapon(weaponid);
                    PlayerData.Data.currentWeapenID = weaponid;
                    ConstData.s_weapen = table_weapen.getDataByID(weaponid);
                    PlayerData.Data.totalcoin -= datame.weaponget[weaponid * 2 + 1];
                    PlayerData.Save();
                    // Objects under diamondtext get downresettxt, which in shopdiaonmd reloads the
                    // reduced coin total.
                    GameObject.Find("diamondtext").BroadcastMessage("downresettxt");
                    fatherobj.BroadcastMessage("resetbtnstate");
                }
            }
        }
    }
}
