/*
 * Base for sliding board items. The Unity callbacks forward to virtual hooks, and move(n) slides
 * the item posstep units left over n seconds. Subclasses overriding OnAwake must call the base
 * version, or m_rt stays null.
 */
using UnityEngine;

public class moveElement : MonoBehaviour {
	private RectTransform m_rt;
	private Vector2 oldPos;

	private float timer = -1;
	public int movetime = 1;

	private void Awake ()
	{
		OnAwake ();
	}

	// Use this for initialization
	void Start () {
		OnStart ();
	}
	
	// Update is called once per frame
	void Update () {
		OnUpdate ();
	}

	protected virtual void OnAwake ()
	{
		m_rt = gameObject.GetComponent<RectTransform> ();
	}

	protected virtual void OnStart ()
	{

	}

	protected virtual void OnUpdate ()
	{
		if (timer > 0) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				m_rt.anchoredPosition = oldPos + new Vector2 (-datame.posstep, 0);
			} else {
				// Linear slide: with posstep 180, movetime 1 and 0.25 left, the offset is -135.
				m_rt.anchoredPosition = oldPos + new Vector2 (-datame.posstep * (1 - timer/movetime), 0);
			}
		}
	}

	public void move(int paranum)
	{
		OnStartMove (paranum);
	}

	public virtual void OnStartMove(int paranum)
	{
		oldPos = m_rt.anchoredPosition;
		// A time of 0 or less never moves the item, because OnUpdate only runs while timer is
		// above 0.
		movetime = paranum;
		timer = paranum;
	}

}
