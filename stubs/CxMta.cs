// Stand-in for the analytics service's client (CxMta): each event is written with its values through Debug.Log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CxMta
{
	public static CxMta Instance { get; } = new CxMta();

	public void TrackCustomBeginKVEvent(string id, Dictionary<string, string> kv) { Track("begin", id, kv); }
	public void TrackCustomEndKVEvent(string id, Dictionary<string, string> kv) { Track("end", id, kv); }
	public void TrackCustomKVEvent(string id, Dictionary<string, string> kv) { Track("event", id, kv); }

	void Track(string kind, string id, Dictionary<string, string> kv)
	{
		Debug.Log("mta " + kind + " " + id + string.Concat(kv.Select(p => " " + p.Key + "=" + p.Value)));
	}
}
