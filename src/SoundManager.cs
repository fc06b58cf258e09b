/*
 * Keeps one audio controller alive across scenes and sends each clip request to the AudioSource
 * for its role. Start reads the saved on/off choices from PlayerPrefs, and checkSoundstatus turns
 * them into runtime flags and starts the background music. The Action_ toggles later flip those
 * flags, set volumes and write the prefs back. Each play method checks soundAll before it plays
 * anything.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Runtime flags are the inverse of the saved values: PlayerPrefs stores 1 for enabled, but
	/// after checkSoundstatus runs, 0 means enabled and 1 means muted.
	/// </summary>
	public int soundBG;
	public int soundAll;
	public  int sound_value_prefs;
	public static bool IsLoaded = false;
	
	public  AudioSource Vocal_AudioSource;//This Audio Source use for Vocal 
	public  AudioSource Fx_AudioSource;//This Audio Source use for Combination Sounds, Correct & wrong Sounds, Click Sounds and All others FX
	public  AudioSource Button_AudioSource;//This Audio Source use for only for Buttons 
	public  AudioSource BG_AudioSource;//This Audio Source use for only Background Music Loop 
	public  AudioSource Gardan_Ambiance;//This Audio Source use for only for Gardan Loop Sound
	public AudioSource Extra_AudioSource;
	public AudioSource SFX_Loop_AudioSource;
	public  AudioSource SFX_Particle_AudioSource;//This Audio Source use for Particle Sounds

	public  Material[] matVocal;

	public Material[] matMainSound;

	public Texture[] texVocal;
	
	public Texture[] texMainSound;
	
	public static SoundManager _Instance;

	
	public AudioClip ExtraBtnSound;
	public AudioClip[] Particle_Sound;
	public AudioClip FullScreenParticleSound1;
	public AudioClip MainScreen_Clip;
	public AudioClip LevelScreen_Clip;

	
	void Awake()
	{
		// The first instance becomes the singleton and survives scene loads; any later copy
		// destroys its own GameObject.
		if (_Instance == null) {
			
			_Instance = this;
			DontDestroyOnLoad(gameObject);
			IsLoaded =true;
		}
		if (_Instance != this) {
			Destroy (gameObject);
		}
		
	}

	void Start () 
	{

		// Missing keys default to 1, so a first run starts with sound and music enabled.
		if (PlayerPrefs.HasKey ("AudioPlayer")) 
		{
			soundAll = PlayerPrefs.GetInt("AudioPlayer");
		} else {
			
			soundAll = 1;
		}

		if (PlayerPrefs.HasKey ("AudioBG")) 
		{
			soundBG = PlayerPrefs.GetInt("AudioBG");
		} else {
			
			soundBG = 1;
		}
		checkSoundstatus ();
	}

	void Update () {



	
	}



	void OnLevelWasLoaded(int level)
	{
		

		// Scene index 1 sets _Angle to 0.2 on the first material of each array; every other scene
		// sets it to 0.
		if (Application.loadedLevel == 1) {
			matVocal [0].SetFloat ("_Angle", 0.2f);
			matMainSound [0].SetFloat ("_Angle", 0.2f);
		} else {
			matVocal [0].SetFloat ("_Angle", 0.0f);
			matMainSound [0].SetFloat ("_Angle", 0.0f);
		}

		

	}



	private void checkSoundstatus() {
		

		// A saved 1 (enabled) becomes runtime 0; a saved 0 stops the effect sources and becomes
		// runtime 1, with volumes left as they are.
		if (soundAll == 1) {
			PRIDALIN.Promotion.PRIDALINPromotionExtraConfig.Instance.SetConfig(ExtraBtnSound, 1f);
			soundAll = 0;
		}
		else {
			PRIDALIN.Promotion.PRIDALINPromotionExtraConfig.Instance.SetConfig(null, 1f);
			AllSoundStop();
			soundAll = 1;
		}
		
		if(soundBG ==1) {
			BG_AudioSource.Play ();
			soundBG = 0;
		} else {
			soundBG = 1;
		}
		
		Debug.Log("Sound check" + soundAll +soundBG);
	}



	public void Action_SoundBG() {

		// soundBG 1 means music is off, so this branch turns it on, saves 1 and flips the flag to
		// 0.
		if (soundBG == 1) {
			BG_AudioSource.volume =0.5f;
			BG_AudioSource.Play ();
			PlayerPrefs.SetInt ("AudioBG",1);
			soundBG = 0;
			_Instance.ButtonClickSound();
		} else {
			_Instance.ButtonClickSound();
			BG_AudioSource.volume =0f;
			BG_AudioSource.Stop ();
			PlayerPrefs.SetInt ("AudioBG",0);
			soundBG = 1;
		}
	}




	public void Action_SoundMain()
	{
	
		Debug.Log ("Call");

		// ButtonClickSound runs only after soundAll becomes 0, because its own soundAll check
		// would otherwise skip the click; the muting branch plays no click.
		if (soundAll == 1) {
			Debug.Log ("Start");
			Vocal_AudioSource.volume=1f;
			Fx_AudioSource.volume=1f;
			Button_AudioSource.volume=1f;
			Extra_AudioSource.volume=1f;
			SFX_Loop_AudioSource.volume=1f;
			SFX_Particle_AudioSource.volume=1f;
			PRIDALIN.Promotion.PRIDALINPromotionExtraConfig.Instance.SetConfig(ExtraBtnSound, 1f);
			PlayerPrefs.SetInt ("AudioPlayer",1);
			soundAll = 0;
			_Instance.ButtonClickSound();
		} else {
			
			PRIDALIN.Promotion.PRIDALINPromotionExtraConfig.Instance.SetConfig(null, 1f);
			PlayerPrefs.SetInt ("AudioPlayer",0);
			soundAll = 1;

			Debug.Log ("Stop");
			Vocal_AudioSource.volume=0f;
			Fx_AudioSource.volume=0f;
			Button_AudioSource.volume=0f;
			Extra_AudioSource.volume=0f;
			SFX_Loop_AudioSource.volume=0f;
			SFX_Particle_AudioSource.volume=0f;

		}
		
		Debug.Log ("Sound Main" + soundAll);
	}
	
	/// <summary>
	/// With force, a clip already playing is cut off and replaced; the Without variant ignores the
	/// request while the source is busy. The Vocal and Extra pairs work the same way.
	/// </summary>
	public void PlayingFxSoundsWithForce(AudioClip ADClip)
	{
		if (soundAll == 0) {
			
			if (Fx_AudioSource.isPlaying) {
				
				Fx_AudioSource.Stop ();
			}
			
			Fx_AudioSource.clip = ADClip;
			
			Fx_AudioSource.Play ();
		}
	}
	
	public void PlayingFxSoundsWithoutForce(AudioClip ADClip)
	{
		if (soundAll == 0) {
			
			if (!Fx_AudioSource.isPlaying) {
				Fx_AudioSource.clip = ADClip;
				
				Fx_AudioSource.Play ();
			}
			
		}
	}
	
	
	
	public void PlayVocalForceWithForce(AudioClip VocalClip)
	{
		if (soundAll == 0) {
			if (Vocal_AudioSource.isPlaying) {
				
				Vocal_AudioSource.Stop ();
			}
			
			Vocal_AudioSource.clip = VocalClip;
			
			Vocal_AudioSource.Play ();
		}
	}
	
	public void PlayVocalForceWithoutForce(AudioClip VocalClip)
	{
		if (soundAll == 0) {
			if (!Vocal_AudioSource.isPlaying) {
				Vocal_AudioSource.clip = VocalClip;
				
				Vocal_AudioSource.Play ();
			}
			
		}
	}




	public void PlayExtraForceWithForce(AudioClip VocalClip)
	{
		if (soundAll == 0) {
			if (Extra_AudioSource.isPlaying) {
				
				Extra_AudioSource.Stop ();
			}
			
			Extra_AudioSource.clip = VocalClip;
			
			Extra_AudioSource.Play ();
		}
	}
	
	public void PlayExtraForceWithoutForce(AudioClip VocalClip)
	{
		if (soundAll == 0) {
			if (!Extra_AudioSource.isPlaying) {
				Extra_AudioSource.clip = VocalClip;
				
				Extra_AudioSource.Play ();
			}
			
		}
	}

	/// <summary>
	/// PlayOneShot lets rapid clicks overlap on the button source instead of restarting it.
	/// </summary>
	public void ButtonClickSound()
	{
		if (soundAll == 0) {
			
		Button_AudioSource.PlayOneShot (ExtraBtnSound);
	
		}
	}




	public void PlaySFX_Loop(AudioClip ADClip)
	{
		if (soundAll == 0) {
			
			// A new clip is ignored while another is playing; call StopSFX_Loop first to switch
			// clips.
			if (!SFX_Loop_AudioSource.isPlaying) {
				SFX_Loop_AudioSource.clip = ADClip;
				
				SFX_Loop_AudioSource.Play ();
			}
			
		}
	}

	public void StopSFX_Loop()
	{
		// This does not check soundAll, so it stops the loop even while sound is muted.
		SFX_Loop_AudioSource.Stop ();
	}

	public void SFX_ParticleAudio(AudioClip ADClip)
	{
		if (soundAll == 0) {
			SFX_Particle_AudioSource.clip = ADClip;			
			SFX_Particle_AudioSource.Play ();
		}
	}


	public void BackGroudMusic()
	{
		if (soundBG == 0) {
			BG_AudioSource.Play ();
		}
	}

	public void LevelScreenParticleSoundPlay()
	{
		SFX_ParticleAudio (FullScreenParticleSound1);
	}

	/// <summary>
	/// Stops the six voice and effect sources; BG_AudioSource and Gardan_Ambiance are not stopped
	/// here.
	/// </summary>
	public void AllSoundStop()
	{
		Vocal_AudioSource.Stop();
		Fx_AudioSource.Stop();
		Button_AudioSource.Stop();
		Extra_AudioSource.Stop();
		SFX_Loop_AudioSource.Stop();
		SFX_Particle_AudioSource.Stop();


	}

}
