/*
 * Backs one upgrade button; btntype 1 to 4 picks the datame fields for atk, life, fightcoin or
 * staycoin. refresh derives the current value and price from that field's level. It writes the
 * value into datame's matching final field and shows the value and the price. statusup spends
 * coins from PlayerData, raises the level, saves it under its own PlayerPrefs key and refreshes.
 * Any other btntype leaves the title as it is, shows the last myprice and buys nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class statusbtns : MonoBehaviour {
    public int btntype;
    public Animation anima;
    public Text title;
    public Text price;
    public int myprice;
    public GameObject cointxt;
    public Animation upeff;
    // Use this for initialization
    void Start () {
        refresh();
    }
    public void refresh() {
        switch (btntype) {
            case 1:
                // Level 1 gives the base value and each further level adds one step. For example,
                // atkup0 10, atkupstep 5 and atklv 3 give 10 + 2*5 = 20.
                datame.atkfinal = datame.atkup0 + (datame.atklv - 1) * datame.atkupstep;
                title.text = string.Empty + (datame.atkfinal);
                // The price grows the same way, so at level 1 it is atkprice0 and each level adds
                // atkpricestep.
                myprice = (datame.atklv - 1) * datame.atkpricestep + datame.atkprice0;
                break;
            case 2:
                datame.lifefinal = datame.lifeup0 + (datame.lifelv - 1) * datame.lifeupstep;
                title.text = string.Empty + (datame.lifefinal);
                myprice = (datame.lifelv - 1) * datame.lifepricestep + datame.lifeprice0;
                break;
            case 3:
                datame.fightfinal = datame.fightup0 + (datame.fightcoinlv - 1) * datame.fightupstep;
                title.text = string.Empty + (datame.fightfinal);
                myprice = (datame.fightcoinlv - 1) * datame.fightpricestep + datame.fightprice0;
                break;
            case 4:
                datame.stayfinal = datame.stayup0 + (datame.staycoinlv - 1) * datame.stayupstep;
                title.text = string.Empty + (datame.stayfinal);
                myprice = (datame.staycoinlv - 1) * datame.staypricestep + datame.stayprice0;
                break;
        }
        price.text = string.Empty + myprice;
    }
    // Update is called once per frame
    void Update () {
		
	}
    public void statusup() {
        switch (btntype)
        {
            case 1:
                // myprice comes from the last refresh, so the check and the charge use the price
                // on display. With too few coins nothing happens.
                if (PlayerData.Data.totalcoin >= myprice)
                {
                    PlayerData.Data.totalcoin -= myprice;
                    // Coins are saved through PlayerData, but the level goes to a separate
                    // PlayerPrefs key.
                    PlayerData.Save();
                    GameObject.Find("diamondtext").BroadcastMessage("downresettxt");
                    datame.atklv++;
                    PlayerPrefs.SetInt("atklv",datame.atklv);
                    // refresh recomputes datame.atkfinal and the next price from the raised level
                    // before the animations play.
                    refresh();
                    anima.Play();
                    upeff.Play();
                }
                break;
            case 2:
                if (PlayerData.Data.totalcoin >= myprice)
                {
                    PlayerData.Data.totalcoin -= myprice;
                    PlayerData.Save();
                    GameObject.Find("diamondtext").BroadcastMessage("downresettxt");
                    datame.lifelv++;
                    PlayerPrefs.SetInt("lifelv", datame.lifelv);
                    refresh();
                    anima.Play();
                    upeff.Play();
                }
                break;
            case 3:
                if (PlayerData.Data.totalcoin >= myprice)
                {
                    PlayerData.Data.totalcoin -= myprice;
                    PlayerData.Save();
                    GameObject.Find("diamondtext").BroadcastMessage("downresettxt");
                    datame.fightcoinlv++;
                    PlayerPrefs.SetInt("fightcoinlv", datame.fightcoinlv);
                    refresh();
                    anima.Play();
                    upeff.Play();
                }
                break;
            case 4:
                if (PlayerData.Data.totalcoin >= myprice)
                {
                    PlayerData.Data.totalcoin -= myprice;
                    PlayerData.Save();
                    GameObject.Find("diamondtext").BroadcastMessage("downresettxt");
                    datame.staycoinlv++;
                    PlayerPrefs.SetInt("staycoinlv", datame.staycoinlv);
                    refresh();
                    anima.Play();
                    upeff.Play();
                }
                break;
        }
    }
}
