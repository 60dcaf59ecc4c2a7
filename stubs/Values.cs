// Stands in for Unity's engine: the value types, time, input, the application, the log and the
// saved prefs, as far as the scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float _x, float _y)
		{
			this.x = _x;
			this.y = _y;
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y, float _z)
		{
			this.x = _x;
			this.y = _y;
			this.z = _z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float _r, float _g, float _b, float _a)
		{
			this.r = _r;
			this.g = _g;
			this.b = _b;
			this.a = _a;
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value)
		{
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}
	}

	/// <summary>
	/// Every frame that the host steps lasts the same time.
	/// </summary>
	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	/// <summary>
	/// The axes and the buttons gone down that the host sets for one frame.
	/// </summary>
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttonsDown = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonsDown.Contains(buttonName);
		}
	}

	public static class Application
	{
		/// <summary>
		/// At the end of the frame the scene is replaced by what the host's builder of that name makes.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingScene = name;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Kept in the file that the host names, one key=value a line, written on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static void Load(string _file)
		{
			file = _file;
			values = File.Exists(file)
				? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
				: new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
