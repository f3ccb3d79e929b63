/*
 * Moves a UI projectile along a ballistic arc in anchored coordinates, using the speeds and weapon
 * data given by SetData. ResetSpeed starts a new arc from wherever the projectile is now.
 */
using UnityEngine;

public class baseWeapon : RTBase 
{
	private float m_speedx;
	private float m_speedy;

	public bool m_dead;
	public table_weapen.Data m_data;

	private float m_time;
	private Vector2 m_startPos;

    public void SetData(table_weapen.Data data,float speedx,float speedy)
	{
        m_data = data;
        m_speedx = speedx;
		m_speedy = speedy;
		m_time = 0;
        m_dead = false;
		m_startPos = RT.anchoredPosition;
	}

	/// <summary>
	/// Restarts the clock and the start point, so the new velocity applies from the current spot
	/// instead of the original launch point.
	/// </summary>
	public void ResetSpeed(float speedx,float speedy)
	{
		m_time = 0;	
		m_startPos = RT.anchoredPosition;
		m_speedx = speedx;
		m_speedy = speedy;
	}

	void FixedUpdate () 
	{
        if(m_dead)
        {
            return;
        }
        m_time += Time.deltaTime;
        float x = m_startPos.x + m_speedx * m_time;
		// Gives y = y0 + vy·t + g·t²/2. For example, vy 100 and gravity -200 at t = 1 bring y back
		// to y0.
		float y = m_startPos.y + m_speedy * m_time + m_data.weapongravity * Mathf.Pow(m_time,2)/2;
		RT.anchoredPosition = new Vector2(x,y);
	}
}
