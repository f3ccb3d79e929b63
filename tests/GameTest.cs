using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from fresh statics, no save data and an empty scene; no script may log an error.
public abstract class GameTest : IDisposable
{
	readonly TextWriter stdout = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		// TypeInitializer.Invoke does not run an initialiser twice, so it is called from IL.
		foreach (var t in new[] { typeof(datame), typeof(ConstData), typeof(table_weapen) })
		{
			var init = new DynamicMethod("init", null, Type.EmptyTypes, t.Module, true);
			var il = init.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			init.Invoke(null, null);
		}
		DropCachedSave();
		PlayerPrefs.DeleteAll();
		Engine.Reset();
		Console.SetOut(log);
	}

	// PlayerData reads the save again on its next use.
	protected static void DropCachedSave()
	{
		typeof(PlayerData).GetField("_data", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
		Assert.DoesNotContain("Error", log.ToString());
	}

	// The main view, run until the start panel's logo has faded in.
	protected static void Boot()
	{
		UnityEngine.Object.Instantiate(Resources.Load<GameObject>("main"));
		Run(3);
	}

	// Boots, starts the level and waits for the board to slide in.
	protected static void Play()
	{
		Boot();
		Engine.Click("startbtn");
		Run(1.5f);
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < seconds * 30; i++) Engine.Step(1 / 30f);
	}

	// A drag from the start point by dx, dy, let go there; then the flight and the turn's end.
	protected static void Throw(float dx = -300, float dy = -300, float seconds = 3)
	{
		Engine.PointerDown(0, 0);
		Engine.Drag(dx, dy);
		Engine.PointerUp(dx, dy);
		Run(seconds);
	}

	protected static GameObject Obj(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<Text>(name).text; }

	// A direct child, active or not.
	protected static GameObject Child(string parent, string name)
	{
		var t = Obj(parent).transform;
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).name == name) return t.GetChild(i).gameObject;
		return null;
	}

	// A board item from its view, placed under things at x, y.
	protected static GameObject Place(string view, float x, float y)
	{
		var item = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(view));
		item.transform.SetParent(Obj("things").transform);
		item.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
		return item;
	}
}
