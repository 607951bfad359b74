// The start: builds the scenes and plays a player's input, one command a line on standard input.
// After each command it prints the console lines that came, then the screen of the last frame.
using System;
using System.Globalization;
using UnityEngine;

static class Program {
	const string Usage = "commands: tap X Y | hold X Y SECONDS | drag DX DY | key escape | wait SECONDS | load N | objects";

	static void Main() {
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Scenes.Register();
		Engine.Load(0);
		Console.WriteLine(Usage);
		string line;
		// Stops at end of input or once Application.Quit has raised QuitCalled. The flag is read
		// before each line, so no input after a quit is read.
		while (!Engine.QuitCalled && (line = Console.ReadLine()) != null) {
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0)
				continue;
			// Parses argument i with the invariant culture, so 0.5 works in any locale. A missing
			// or malformed argument throws, and the catch below prints the usage.
			float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
			try {
				switch (a[0]) {
				case "tap": Engine.Tap(F(1), F(2)); break;
				case "hold": Engine.Hold(F(1), F(2), F(3)); break;
				case "drag": Engine.Drag(F(1), F(2)); break;
				case "key" when a[1] == "escape": Engine.Key(KeyCode.Escape); break;
				case "wait": Engine.Wait(F(1)); break;
				case "load":
					Engine.Load((int)F(1));
					// Load only builds the scene. This frame runs Start and the first OnGUI, so
					// there is a screen to print.
					Engine.Frame();
					break;
				case "objects":
					foreach (GameObject o in Engine.Objects) {
						string indent = "  ";
						for (Transform t = o.transform.parent; t != null; t = t.parent)
							indent += "  ";
						Console.WriteLine(indent + o.name + " [" + o.tag + "] " + (o.activeInHierarchy ? "active" : "hidden") + " " + o.transform.position);
					}
					break;
				// continue skips the console and screen output for an unknown command.
				default: Console.WriteLine(Usage); continue;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is System.Collections.Generic.KeyNotFoundException) {
				Console.WriteLine(Usage);
				continue;
			}
			foreach (string l in Engine.TakeConsole())
				Console.WriteLine("console: " + l);
			foreach (string l in Engine.Screen)
				Console.WriteLine("screen: " + l);
		}
	}
}
