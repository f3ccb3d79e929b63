using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI item that runs one action from Update, e.g. a queue of delay, fade and move steps.
/// </summary>
public class UIBaseItem : RTBase {
	private AcAction m_action;

	// The alpha is the object's CanvasGroup's.
	public void setAlpha(float alpha){
		GetComponent<CanvasGroup>().alpha=alpha;
	}
	public void runAction(AcAction action){
		m_action=action;
	}
	void Update(){
		if(m_action!=null && m_action.step(this,Time.deltaTime)){
			m_action=null;
		}
	}
}

/// <summary>
/// One step of an item's action; step returns true once it has finished.
/// </summary>
public abstract class AcAction {
	public abstract bool step(UIBaseItem item,float dt);
}

/// <summary>
/// Runs its actions in turn; one that finishes lets the next start in the same frame.
/// </summary>
public class AcQueue : AcAction {
	private List<AcAction> m_list=new List<AcAction>();
	public void addAction(AcAction action){
		m_list.Add(action);
	}
	public override bool step(UIBaseItem item,float dt){
		while(m_list.Count>0 && m_list[0].step(item,dt)){
			m_list.RemoveAt(0);
			dt=0;
		}
		return m_list.Count==0;
	}
}

/// <summary>
/// Calls func once with the item's object.
/// </summary>
public class AcCallFuncOAction : AcAction {
	private Action<GameObject> m_func;
	public AcCallFuncOAction(Action<GameObject> func){
		m_func=func;
	}
	public override bool step(UIBaseItem item,float dt){
		m_func(item.gameObject);
		return true;
	}
}

/// <summary>
/// An action over a number of seconds; update gets the part done, 0 to 1, starting from the
/// values that begin reads on the first step.
/// </summary>
public abstract class AcInterval : AcAction {
	protected float m_duration;
	private float m_time=-1;
	public override bool step(UIBaseItem item,float dt){
		if(m_time<0){
			m_time=0;
			begin(item);
		}
		m_time+=dt;
		float t=m_duration>0?Mathf.Min(m_time/m_duration,1):1;
		update(item,t);
		return t>=1;
	}
	protected virtual void begin(UIBaseItem item){
	}
	protected virtual void update(UIBaseItem item,float t){
	}
}

public class AcDelayTime : AcInterval {
	public AcDelayTime(float seconds){
		m_duration=seconds;
	}
}

public class AcFadeTo : AcInterval {
	private float m_from;
	private float m_alpha;
	public AcFadeTo(float seconds,float alpha){
		m_duration=seconds;
		m_alpha=alpha;
	}
	protected override void begin(UIBaseItem item){
		m_from=item.GetComponent<CanvasGroup>().alpha;
	}
	protected override void update(UIBaseItem item,float t){
		item.setAlpha(m_from+(m_alpha-m_from)*t);
	}
}

/// <summary>
/// Moves anchoredPosition to x, y; z is kept for the caller's form and not used.
/// </summary>
public class AcMoveTo : AcInterval {
	private Vector2 m_from;
	private Vector2 m_to;
	public AcMoveTo(float seconds,float x,float y,float z){
		m_duration=seconds;
		m_to=new Vector2(x,y);
	}
	protected override void begin(UIBaseItem item){
		m_from=item.RT.anchoredPosition;
	}
	protected override void update(UIBaseItem item,float t){
		item.RT.anchoredPosition=new Vector2(m_from.x+(m_to.x-m_from.x)*t,m_from.y+(m_to.y-m_from.y)*t);
	}
}
