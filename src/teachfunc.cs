/*
 * Steps through tutorial hints using the shared counter datame.num. Start calls showteach, and it
 * can be called again. On level 1, each call while num is under 4 hides all hints, and the first
 * three calls show hints 0, 1 and 2 in turn. On levels 3, 9, 15 and 43, the first two calls hide
 * all hints and only the first call shows a hint: 3, 4, 6 or 5. Each call on these levels
 * increments num, and any other level changes nothing.
 */
using UnityEngine;

public class teachfunc : MonoBehaviour {
    public GameObject[] teacharr;
    // Use this for initialization
    void Start () {
        showteach();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void showteach() {
        if (datame.levelnum == 1)
        {
            if (datame.num<4)
            {
                for (int i = 0; i < teacharr.Length; i++)
                {
                    teacharr[i].SetActive(false);
                }
            }
            if (datame.num < 3)
            {
                teacharr[datame.num].SetActive(true);
            }
            // The fourth call, at num 3, hides the last hint without showing another. From num 4
            // on, a call only increments num.
            datame.num ++;
        }
        else if (datame.levelnum == 3)
        {
            if (datame.num < 2)
            {
                for (int i = 0; i < teacharr.Length; i++)
                {
                    teacharr[i].SetActive(false);
                }
            }
            if (datame.num < 1)
            {
                // Reached only with num 0, so the index is always 3.
                teacharr[datame.num + 3].SetActive(true);
            }
            datame.num++;
            }
        else if (datame.levelnum == 9)
        {
            if (datame.num < 2)
            {
                for (int i = 0; i < teacharr.Length; i++)
                {
                    teacharr[i].SetActive(false);
                }
            }
            if (datame.num < 1)
            {
                teacharr[datame.num + 4].SetActive(true);
            }
            datame.num++;
        }
        else if (datame.levelnum == 15)
        {
            if (datame.num < 2)
            {
                for (int i = 0; i < teacharr.Length; i++)
                {
                    teacharr[i].SetActive(false);
                }
            }
            if (datame.num < 1)
            {
                // Index 6 requires teacharr to hold at least seven entries.
                teacharr[datame.num + 6].SetActive(true);
            }
            datame.num++;
        }
        else if (datame.levelnum == 43)
        {
            if (datame.num < 2)
            {
                for (int i = 0; i < teacharr.Length; i++)
                {
                    teacharr[i].SetActive(false);
                }
            }
            if (datame.num < 1)
            {
                teacharr[datame.num + 5].SetActive(true);
            }
            datame.num++;
        }
    }


}
