// Stand-in of the Unity engine (not Unity itself): the player loop, scenes, game objects, components
// and coroutines, with only the members the game's scripts call, plus the few calls that the start
// (examples/Play) needs to play the engine's part: register a scene, load one, run a frame with its
// input, and read what the frame drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The player loop. A frame runs Start (once, before a component's first Update), Update,
	/// OnGUI, then the coroutines waiting for the end of the frame; a scene asked for during the
	/// frame replaces the current one at its end, calling OnDestroy on what it removes and
	/// stopping their coroutines. Time advances 1/30 s a frame.
	/// </summary>
	public static class Engine
	{
		private static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		private static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> sEndOfFrame = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		private static string sPendingScene;

		/// <summary>Name of the scene on screen.</summary>
		public static string Scene { get; private set; }

		/// <summary>What the last frame drew, in drawing order.</summary>
		public static readonly List<Drawn> DrawList = new List<Drawn>();

		public static void RegisterScene(string aName, Action aBuild)
		{
			sScenes[aName] = aBuild;
		}

		/// <summary>
		/// Starts the player afresh at the given scene: no objects, empty PlayerPrefs, time 0.
		/// </summary>
		public static void Boot(string aScene, int aWidth = 800, int aHeight = 480)
		{
			sObjects.Clear();
			sEndOfFrame.Clear();
			DrawList.Clear();
			PlayerPrefs.sValues.Clear();
			Screen.width = aWidth;
			Screen.height = aHeight;
			Time.time = 0;
			sPendingScene = null;
			LoadScene(aScene);
		}

		/// <summary>Runs one frame with the given touches and keys pressed down in it.</summary>
		public static void Frame(Touch[] aTouches = null, params KeyCode[] aKeysDown)
		{
			Input.sTouches = aTouches ?? new Touch[0];
			Input.sKeysDown = aKeysDown;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour aBehaviour in Behaviours()) {
				if (!aBehaviour.mStarted) {
					aBehaviour.mStarted = true;
					Invoke(aBehaviour, "Start");
				}
			}
			InvokeStarted("Update");
			DrawList.Clear();
			GUI.matrix = new Matrix4x4();
			GUI.color = new Color(1, 1, 1, 1);
			InvokeStarted("OnGUI");
			List<KeyValuePair<MonoBehaviour, IEnumerator>> aWaiting = new List<KeyValuePair<MonoBehaviour, IEnumerator>>(sEndOfFrame);
			sEndOfFrame.Clear();
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> aRoutine in aWaiting)
				Resume(aRoutine.Key, aRoutine.Value);
			Input.sTouches = new Touch[0];
			Input.sKeysDown = new KeyCode[0];
			if (sPendingScene != null) {
				string aScene = sPendingScene;
				sPendingScene = null;
				LoadScene(aScene);
			}
		}

		internal static void RequestScene(string aName)
		{
			sPendingScene = aName;
		}

		private static void LoadScene(string aName)
		{
			Action aBuild;
			if (!sScenes.TryGetValue(aName, out aBuild)) {
				Debug.Log("Level '" + aName + "' couldn't be loaded because it is not registered");
				return;
			}
			foreach (MonoBehaviour aBehaviour in Behaviours()) {
				if (!aBehaviour.gameObject.mKeep)
					Invoke(aBehaviour, "OnDestroy");
			}
			sObjects.RemoveAll(aObject => !aObject.mKeep);
			sEndOfFrame.RemoveAll(aRoutine => !sObjects.Contains(aRoutine.Key.gameObject));
			int aFirst = sObjects.Count;
			Scene = aName;
			Console.WriteLine("Scene: " + aName);
			aBuild();
			foreach (GameObject aObject in sObjects.GetRange(aFirst, sObjects.Count - aFirst)) {
				foreach (Component aComponent in aObject.mComponents) {
					if (aComponent is MonoBehaviour)
						Invoke(aComponent, "Awake");
				}
			}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> aList = new List<MonoBehaviour>();
			foreach (GameObject aObject in sObjects.ToArray()) {
				foreach (Component aComponent in aObject.mComponents) {
					if (aComponent is MonoBehaviour)
						aList.Add((MonoBehaviour)aComponent);
				}
			}
			return aList;
		}

		/// <summary>Calls the method on each behaviour whose Start has run.</summary>
		private static void InvokeStarted(string aMethod)
		{
			foreach (MonoBehaviour aBehaviour in Behaviours()) {
				if (aBehaviour.mStarted)
					Invoke(aBehaviour, aMethod);
			}
		}

		private static void Invoke(object aTarget, string aMethod)
		{
			MethodInfo aInfo = FindMethod(aTarget.GetType(), aMethod);
			if (aInfo != null && aInfo.GetParameters().Length == 0) {
				try {
					aInfo.Invoke(aTarget, null);
				} catch (TargetInvocationException ex) {
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				}
			}
		}

		internal static MethodInfo FindMethod(Type aType, string aMethod)
		{
			for (; aType != null; aType = aType.BaseType) {
				MethodInfo aInfo = aType.GetMethod(aMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (aInfo != null)
					return aInfo;
			}
			return null;
		}

		internal static void Resume(MonoBehaviour aOwner, IEnumerator aRoutine)
		{
			if (aRoutine.MoveNext())
				sEndOfFrame.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(aOwner, aRoutine));
		}
	}

	/// <summary>One entry of the draw list: a texture's resource path or a label's text, and its rect.</summary>
	public class Drawn
	{
		public string Name;
		public bool IsLabel;
		public Rect Rect;
		public float Rotation;

		public override string ToString()
		{
			return (IsLabel ? "label \"" + Name + "\"" : "texture " + Name) + " " + Rect
				+ (Rotation != 0 ? " rotated " + Rotation : "");
		}
	}

	public class Object
	{
		public string name;

		public static void DontDestroyOnLoad(Object aTarget)
		{
			GameObject aObject = aTarget as GameObject ?? ((Component)aTarget).gameObject;
			aObject.mKeep = true;
		}
	}

	public class Transform
	{
		public Vector3 position;
		private Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		internal GameObject mGameObject;

		public Transform parent {
			get { return mParent; }
			set {
				mParent = value;
				value.mChildren.Add(this);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mKeep;

		public GameObject(string aName = "GameObject")
		{
			name = aName;
			transform.mGameObject = this;
			Engine.sObjects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T aComponent = new T();
			aComponent.mGameObject = this;
			mComponents.Add(aComponent);
			return aComponent;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component aComponent in mComponents) {
				if (aComponent is T)
					return aComponent as T;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string aTag)
		{
			return Engine.sObjects.Find(aObject => aObject.tag == aTag);
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }

		public Transform transform { get { return mGameObject.transform; } }

		public T GetComponent<T>() where T : class
		{
			return mGameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return FindInChildren<T>(mGameObject.transform);
		}

		private static T FindInChildren<T>(Transform aTransform) where T : class
		{
			T aFound = aTransform.mGameObject.GetComponent<T>();
			foreach (Transform aChild in aTransform.mChildren) {
				if (aFound == null)
					aFound = FindInChildren<T>(aChild);
			}
			return aFound;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator aRoutine)
		{
			Engine.Resume(this, aRoutine);
			return new Coroutine();
		}

		/// <summary>Finds the method on this behaviour's own class, as Unity does.</summary>
		public Coroutine StartCoroutine(string aMethodName)
		{
			MethodInfo aInfo = Engine.FindMethod(GetType(), aMethodName);
			if (aInfo == null || !typeof(IEnumerator).IsAssignableFrom(aInfo.ReturnType)) {
				Debug.Log("Coroutine '" + aMethodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine((IEnumerator)aInfo.Invoke(this, null));
		}
	}

	public class Coroutine
	{
	}

	public class WaitForEndOfFrame
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }

		/// <summary>The app's identifier and name, as the player settings give them.</summary>
		public static string identifier = "";
		public static string productName = "";

		public static void LoadLevel(string aName)
		{
			Engine.RequestScene(aName);
		}

		public static void OpenURL(string aUrl)
		{
			Console.WriteLine("OpenURL: " + aUrl);
		}
	}

	public static class Debug
	{
		public static void Log(object aMessage)
		{
			Console.WriteLine("Debug.Log: " + aMessage);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get { return 1f / 30f; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> sValues = new Dictionary<string, int>();

		public static int GetInt(string aKey, int aDefault = 0)
		{
			int aValue;
			return sValues.TryGetValue(aKey, out aValue) ? aValue : aDefault;
		}

		public static void SetInt(string aKey, int aValue)
		{
			sValues[aKey] = aValue;
		}
	}

	public static class Random
	{
		private static readonly System.Random sRandom = new System.Random();

		/// <summary>An int from aMin up to, not including, aMax.</summary>
		public static int Range(int aMin, int aMax)
		{
			return sRandom.Next(aMin, aMax);
		}
	}
}
