using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes, each built with the objects a Unity scene of it would hold, and the player
/// settings that name the app.
/// </summary>
public static class Scenes
{
	public const string APP_IDENTIFIER = "com.example.waterjugs";
	public const string PRODUCT_NAME = "Water Jugs";

	public static void Register()
	{
		Application.identifier = APP_IDENTIFIER;
		Application.productName = PRODUCT_NAME;
		Engine.RegisterScene("Splash", () => {
			MainCamera();
			new GameObject("Splash").AddComponent<Splash>();
			// The music player is kept across scene loads from here on.
			GameObject aPlayer = new GameObject("AudioPlayer") { tag = "AudioPlayer" };
			aPlayer.AddComponent<AudioSource>();
			Serialize(aPlayer.AddComponent<AudioPlayer1>(), "_BackgroundClip", new AudioClip[] {
				new AudioClip("music1", 120f), new AudioClip("music2", 150f) });
		});
		Engine.RegisterScene("MainMenu", () => {
			MainCamera();
			GameObject aMenu = new GameObject("MainMenu");
			aMenu.AddComponent<Mainmenu>();
			aMenu.AddComponent<SoundPopup>();
		});
		Engine.RegisterScene("LevelScreen", () => {
			MainCamera();
			new GameObject("LevelScreen").AddComponent<LevelScreen>();
		});
		Engine.RegisterScene("GamePlay", () => {
			MainCamera();
			GameObject aGame = new GameObject("GamePlay");
			aGame.AddComponent<BannerAddImp>();
			Serialize(aGame.AddComponent<GamePlay>(), "_SoundClip", new AudioClip[] {
				new AudioClip("failed", 1.5f), new AudioClip("fill", 1f), new AudioClip("pour", 1f), new AudioClip("complete", 2f) });
			aGame.AddComponent<AudioSource>();
			GameObject aParticles = new GameObject("WaterParticles");
			aParticles.transform.parent = aGame.transform;
			aParticles.AddComponent<ParticleEmitter>();
		});
		Engine.RegisterScene("LevelComplete", ResultScreen<LevelComplete>);
		Engine.RegisterScene("LevelFailed", ResultScreen<LevelFailed>);
		Engine.RegisterScene("Promotion", MainCamera);
	}

	/// <summary>
	/// A result screen, with its full-screen ad and its banner. As in GamePlay, BannerAddImp runs
	/// first, so that what the last frame's OnGUI asked is applied before the screen's own Update
	/// may hide the banner and load another scene.
	/// </summary>
	private static void ResultScreen<T>() where T : MonoBehaviour, new()
	{
		MainCamera();
		GameObject aScreen = new GameObject(typeof(T).Name);
		aScreen.AddComponent<BannerAddImp>();
		aScreen.AddComponent<T>();
		aScreen.AddComponent<AddFullFrame>();
	}

	private static void MainCamera()
	{
		GameObject aCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		aCamera.transform.position = new Vector3(0, 1, -10);
		aCamera.AddComponent<Camera>();
	}

	/// <summary>Sets a [SerializeField] as the scene file would.</summary>
	private static void Serialize(object aComponent, string aField, object aValue)
	{
		aComponent.GetType().GetField(aField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(aComponent, aValue);
	}
}
