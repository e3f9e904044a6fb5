// Stand-in of the Unity engine (not Unity itself): the value types, input, textures, GUI drawing,
// audio, camera and particles that the game's scripts call. GUI.DrawTexture and GUI.Label record the
// frame's draw list; Resources.Load reads the placeholder PNGs under Resources/ (null when absent).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float aX, float aY)
		{
			x = aX;
			y = aY;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float aX, float aY, float aZ)
		{
			x = aX;
			y = aY;
			z = aZ;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float aR, float aG, float aB, float aA = 1f)
		{
			r = aR;
			g = aG;
			b = aB;
			a = aA;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}

	/// <summary>Holds only the rotation that GUIUtility.RotateAroundPivot gives the GUI.</summary>
	public struct Matrix4x4
	{
		internal float mRotation;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float aX, float aY, float aWidth, float aHeight)
		{
			x = aX;
			y = aY;
			width = aWidth;
			height = aHeight;
		}

		public float xMax { get { return x + width; } }

		public float yMax { get { return y + height; } }

		public bool Contains(Vector2 aPoint)
		{
			return aPoint.x >= x && aPoint.x < xMax && aPoint.y >= y && aPoint.y < yMax;
		}

		public bool Overlaps(Rect aOther)
		{
			return aOther.xMax > x && aOther.x < xMax && aOther.yMax > y && aOther.y < yMax;
		}

		/// <summary>
		/// Prints bare numbers with up to two decimals, unlike Unity, whose Rect.ToString labels
		/// each value as x:, y:, width: and height: with two fixed decimals.
		/// </summary>
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height);
		}
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }

		public static float Ceil(float f) { return (float)Math.Ceiling(f); }

		public static float Abs(float f) { return Math.Abs(f); }

		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>A touch; its position has Unity's bottom-left origin.</summary>
	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		internal static Touch[] sTouches = new Touch[0];
		internal static KeyCode[] sKeysDown = new KeyCode[0];

		public static int touchCount { get { return sTouches.Length; } }

		public static Touch[] touches { get { return sTouches; } }

		public static Touch GetTouch(int aIndex)
		{
			return sTouches[aIndex];
		}

		/// <summary>True only in the frame the key went down.</summary>
		public static bool GetKeyDown(KeyCode aKey)
		{
			return Array.IndexOf(sKeysDown, aKey) >= 0;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int aWidth, int aHeight)
		{
			width = aWidth;
			height = aHeight;
			name = "Texture2D(" + aWidth + "x" + aHeight + ")";
		}

		/// <summary>
		/// SetPixel and Apply do nothing in this stub, unlike Unity, where SetPixel changes the
		/// texture's pixel and Apply uploads the changes to the GPU.
		/// </summary>
		public void SetPixel(int aX, int aY, Color aColor)
		{
		}

		public void Apply()
		{
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Texture2D> sLoaded = new Dictionary<string, Texture2D>();

		/// <summary>Loads Resources/path.png, its size read from the PNG header; null when absent.</summary>
		public static Object Load(string aPath)
		{
			Texture2D aTexture;
			lock (sLoaded) {
				if (!sLoaded.TryGetValue(aPath, out aTexture)) {
					string aFile = Path.Combine(AppContext.BaseDirectory, "Resources", aPath + ".png");
					if (File.Exists(aFile)) {
						byte[] aHeader = new byte[24];
						using (FileStream aStream = File.OpenRead(aFile))
							aStream.ReadExactly(aHeader, 0, 24);
						aTexture = new Texture2D(BigEndian(aHeader, 16), BigEndian(aHeader, 20));
						aTexture.name = aPath;
					}
					sLoaded[aPath] = aTexture;
				}
			}
			return aTexture;
		}

		public static T Load<T>(string aPath) where T : Object
		{
			return Load(aPath) as T;
		}

		private static int BigEndian(byte[] aBytes, int aOffset)
		{
			return aBytes[aOffset] << 24 | aBytes[aOffset + 1] << 16 | aBytes[aOffset + 2] << 8 | aBytes[aOffset + 3];
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static Color color;

		public static void DrawTexture(Rect aRect, Texture aTexture)
		{
			Engine.DrawList.Add(new Drawn { Name = aTexture == null ? "(null)" : aTexture.name, Rect = aRect, Rotation = matrix.mRotation });
		}

		public static void Label(Rect aRect, string aText, GUIStyle aStyle)
		{
			Engine.DrawList.Add(new Drawn { Name = aText, IsLabel = true, Rect = aRect, Rotation = matrix.mRotation });
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Only the angle is summed and the pivot is ignored, unlike Unity, which multiplies
		/// GUI.matrix by a rotation about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float aAngle, Vector2 aPivot)
		{
			GUI.matrix.mRotation += aAngle;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Length in seconds.</summary>
		public float length;

		/// <summary>For the start, which sets the clips a scene holds.</summary>
		public AudioClip(string aName, float aLength)
		{
			name = aName;
			length = aLength;
		}
	}

	/// <summary>Plays its clip until Stop or the clip's end, unless it loops.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		private AudioClip mPlaying;
		private float mStartTime;

		public bool isPlaying {
			get { return mPlaying != null && (loop || Time.time - mStartTime < mPlaying.length); }
		}

		public void Play()
		{
			mPlaying = clip;
			mStartTime = Time.time;
			Console.WriteLine("Audio: play " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("Audio: stop " + mPlaying.name);
			mPlaying = null;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	/// <summary>An orthographic camera.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				GameObject aObject = GameObject.FindGameObjectWithTag("MainCamera");
				return aObject == null ? null : aObject.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// Ignores the camera's rotation and returns z as given, unlike Unity, which places the
		/// result z world units in front of the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 aPoint)
		{
			float aUnit = 2f * orthographicSize / Screen.height;
			return new Vector3(transform.position.x + (aPoint.x - Screen.width / 2f) * aUnit,
				transform.position.y + (aPoint.y - Screen.height / 2f) * aUnit, aPoint.z);
		}
	}
}
