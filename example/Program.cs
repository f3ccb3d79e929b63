// Host program: loads the main view on the engine stand-in and runs frames from typed commands.
using System;
using UnityEngine;

class Program
{
	static void Main()
	{
		Engine.Reset();
		UnityEngine.Object.Instantiate(Resources.Load<GameObject>("main"));
		// One frame runs right away, so the loaded view's Start methods have run before the first
		// command is read.
		Engine.Step(1 / 30f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			// Both coordinates are read only when the line has at least three words; otherwise
			// they stay 0, as for a bare leave.
			float x = w.Length > 2 ? float.Parse(w[1]) : 0, y = w.Length > 2 ? float.Parse(w[2]) : 0;
			switch (w[0])
			{
				case "step": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Step(1 / 30f); break;
				case "click": if (!Engine.Click(w[1])) Console.WriteLine("no button " + w[1]); break;
				case "down": Engine.PointerDown(x, y); break;
				case "drag": Engine.Drag(x, y); break;
				case "up": Engine.PointerUp(x, y); break;
				case "leave": Engine.PointerExit(x, y); break;
				// The key name ignores case, so key d gives KeyCode.D; the key counts as down
				// during the next step only.
				case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1], true)); break;
				case "show": Console.Write(Engine.Screen()); break;
				default: Console.WriteLine("commands: step N, click NAME, down X Y, drag X Y, up X Y, leave, key K, show"); break;
			}
		}
	}
}
