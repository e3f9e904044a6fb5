using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: registers the scenes, starts at Splash and runs the commands read from standard
/// input, one a line, in screen pixels with the GUI's top-left origin:
/// frames N, tap X Y, doubletap X Y, drag X1 Y1 X2 Y2, key escape, wait MS, screen.
/// Arguments: the screen's width and height (800 480 unless given).
/// </summary>
public static class Program
{
	private const int DRAG_STEPS = 10;

	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Boot("Splash", args.Length == 2 ? int.Parse(args[0]) : 800, args.Length == 2 ? int.Parse(args[1]) : 480);
		string aLine;
		while ((aLine = Console.ReadLine()) != null) {
			string[] aWords = aLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (aWords.Length == 0)
				continue;
			float[] aNumbers = Array.ConvertAll(aWords, aWord => float.TryParse(aWord, NumberStyles.Float, CultureInfo.InvariantCulture, out float aValue) ? aValue : 0f);
			switch (aWords[0]) {
			case "frames":
				for (int i = 0; i < aNumbers[1]; i++)
					Engine.Frame();
				break;
			case "tap":
				Tap(aNumbers[1], aNumbers[2], 1);
				break;
			case "doubletap":
				Tap(aNumbers[1], aNumbers[2], 1);
				Tap(aNumbers[1], aNumbers[2], 2);
				break;
			case "drag":
				Drag(aNumbers[1], aNumbers[2], aNumbers[3], aNumbers[4]);
				break;
			case "key":
				Engine.Frame(null, KeyCode.Escape);
				break;
			case "wait":
				Thread.Sleep((int)aNumbers[1]);
				break;
			case "screen":
				foreach (Drawn aDrawn in Engine.DrawList)
					Console.WriteLine(aDrawn);
				break;
			default:
				Console.WriteLine("Unknown command: " + aLine);
				break;
			}
		}
	}

	public static void Tap(float aX, float aY, int aTapCount)
	{
		Engine.Frame(new[] { TouchAt(aX, aY, TouchPhase.Began, aTapCount) });
		Engine.Frame(new[] { TouchAt(aX, aY, TouchPhase.Ended, aTapCount) });
	}

	public static void Drag(float aX1, float aY1, float aX2, float aY2)
	{
		Engine.Frame(new[] { TouchAt(aX1, aY1, TouchPhase.Began, 1) });
		for (int i = 1; i <= DRAG_STEPS; i++)
			Engine.Frame(new[] { TouchAt(aX1 + (aX2 - aX1) * i / DRAG_STEPS, aY1 + (aY2 - aY1) * i / DRAG_STEPS, TouchPhase.Moved, 1) });
		Engine.Frame(new[] { TouchAt(aX2, aY2, TouchPhase.Ended, 1) });
	}

	/// <summary>A touch at a GUI point, given Unity's bottom-left origin.</summary>
	private static Touch TouchAt(float aX, float aY, TouchPhase aPhase, int aTapCount)
	{
		return new Touch { position = new Vector2(aX, Screen.height - aY), phase = aPhase, tapCount = aTapCount };
	}
}
