using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Thrown weapon root: answers the pickups' messages, and ends its flight once it leaves the
/// board.
/// </summary>
public class weaponfunc : MonoBehaviour {
	private baseWeapon m_weapon;
	private bool m_out;

	// Use this for initialization
	void Start () {
		m_weapon = GetComponent<baseWeapon>();
	}

	// Update is called once per frame
	void Update () {
		// Past x = +-1000 or below y = -600 the weapon is done: the touch area counts it once in
		// btnreset.
		Vector2 pos = m_weapon.RT.anchoredPosition;
		if (!m_out && (Mathf.Abs(pos.x) > 1000 || pos.y < -600)) {
			m_out = true;
			m_weapon.m_dead = true;
			GameObject.Find("touch").SendMessage("btnreset");
			Destroy(this.gameObject);
		}
	}

	public void refreshatk(){
		GameObject.Find("atkshow").GetComponent<Text>().text = string.Empty + datame.atk;
	}

	public void refreshlife(){
		GameObject.Find("lifeshow").SendMessage("resetlife");
	}

	public void playsound(){
		GameObject.Find("soundcontroller").SendMessage("playaudio","throw");
	}
}
