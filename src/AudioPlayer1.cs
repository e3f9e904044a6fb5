using UnityEngine;

/// <summary>
/// Background music on the object tagged AudioPlayer, kept across scene loads. Track n of the
/// clips is GameModel.mEnableSound, which the play settings read as the selected track.
/// </summary>
public class AudioPlayer1 : MonoBehaviour {

	[SerializeField]
	private AudioClip[] _BackgroundClip;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	public bool IsAudioPlaying{
		get{
			return GetComponent<AudioSource> ().isPlaying;
		}
	}

	public void PlaySound(){
		AudioSource aSource = GetComponent<AudioSource> ();
		aSource.clip = _BackgroundClip[GameModel.mEnableSound - 1];
		aSource.loop = true;
		aSource.Play ();
	}

	public void StopSound(){
		GetComponent<AudioSource> ().Stop ();
	}

	public void ChangeSound(int aTrack){
		GameModel.mEnableSound = aTrack;
		if(GameModel._isSoundEnabled){
			PlaySound ();
		}
	}
}
