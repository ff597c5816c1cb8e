/*
 * Plays background music and one-shot effects through a static instance that Start sets and keeps
 * across scene loads. Volumes are read from GamePlay.intance, which must exist whenever Update or
 * the Play methods run.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

	public static Audio intance;

	public AudioSource bgmPlayer;

	public AudioClip bgmStart;
	public AudioClip bgmPlayerGame;
	public AudioClip trigger;
	public AudioClip goal;
	public AudioClip foul;
	internal float volumeBGM = 1f;

	internal float volumeEffect = 1f;

	// Use this for initialization
	void Start () {

		intance = this;

		DontDestroyOnLoad (this); // lưu âm thanh xuyên suốt cả game 
		PlayBgm ();
	}

	private void PlayBgm()
	{
		bgmPlayer.audio.clip = bgmStart;
		bgmPlayer.audio.Play ();

	}

	// Update is called once per frame
	void Update () {

		// Read every frame, so the music follows GamePlay's volumeBGM setting at once.
		bgmPlayer.audio.volume = GamePlay.intance.volumeBGM.value;
	}

	internal void PlayGoal(){
		// The effect plays at the world origin at the volume read at call time.
		AudioSource.PlayClipAtPoint (goal, Vector3.zero, GamePlay.intance.volumeEffect.value);
	}

	internal void PlayTrigger(){
		AudioSource.PlayClipAtPoint (trigger, Vector3.zero, GamePlay.intance.volumeEffect.value);

	}

	internal void PlayFoul(){
		AudioSource.PlayClipAtPoint (foul, Vector3.zero, GamePlay.intance.volumeEffect.value);
	}
}
