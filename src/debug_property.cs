/*
 * One editable row, made of a label and an input field. The int and float SetData overloads turn
 * the value into text and wrap the typed setter in a string setter that parses the input. OnOK
 * passes non-empty input to it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class debug_property : RTBase
{
	public Text m_text = null;
	public InputField m_input = null;

	System.Action<string> m_func = null;
	public  debug_property()
	{
	}
	public void SetData(string title/* 标题 */,float value,System.Action<float> func)
	{
		SetData(title,value.ToString(),(string ret)=> {
			// If the text does not parse as a float, the exception comes before func is called.
			func(float.Parse(ret));
		});
	}
	public void SetData(string title/* 标题 */,int value,System.Action<int> func)
	{
		SetData(title,value.ToString(),(string ret)=> {
			func(int.Parse(ret));
		});
	}
	/// <summary>
	/// 设置数据
	/// </summary>
	/// <param name="title">标题</param>
	/// <param name="value">值</param>
	public void SetData(string title/* 标题 */,string value,System.Action<string> func)
	{
		m_text.text = title;
		m_input.text = value;
		m_func = func;
	}
	//点击了 OK
	public void OnOK()
	{
		// Empty input is ignored, and nothing runs before SetData has been called.
		if(m_func != null && m_input.text.Length > 0)
		{
			m_func(m_input.text);
		}
	}
}
