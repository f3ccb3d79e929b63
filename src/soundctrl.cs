using UnityEngine;

public class soundctrl : MonoBehaviour {
    public AudioSource[] audioarr;
    private int num=0;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void playaudio(string para) {
        // Five sources are used in turn, so up to five sounds can overlap; audioarr needs at least
        // five entries.
        audioarr[num].clip = Resources.Load<AudioClip>("music/"+para);
        audioarr[num].Play();
        num++;
        if (num > 4) {
            num = 0;
        }
    }
}
