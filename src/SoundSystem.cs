/*
 * Plays music and sound effects through AudioSource components it adds to its own GameObject,
 * loading clips from Resources by path. Volumes and the on/off switch are static fields, read from
 * IniManager in Awake and saved by the static setters. musicSource is created in Start and
 * crossfaded by PlayMusic2 and Update. _sourceMusic serves PlayMusic and the looping PlaySound.
 * Each one-shot effect gets its own source, which is destroyed after its clip has played.
 */
using UnityEngine;
using System.Collections.Generic;



 public class SoundSystem : MonoBehaviour
{
	
	const bool usePlayerPrefs = (true);
	
	/// <summary>
	/// Clips used by the one-shot PlaySound, keyed by Resources path and added on first use.
	/// </summary>
	Dictionary<string, AudioClip> audioClips = new Dictionary<string, AudioClip>();

	AudioSource musicSource;

	/// <summary>
	/// Starts false, so until Enable is set true the one-shot PlaySound returns true without
	/// playing, and the looping PlaySound starts muted.
	/// </summary>
	static bool bEnabled;


	/// <summary>
	/// Start creates musicSource only when this differs from its default, so with the default there
	/// is no starting music and musicSource stays null.
	/// </summary>
	public string startingMusic = "Sound/";
	public bool loopMusic = true;

	/// <summary>
	/// Seconds for each half of a PlayMusic2 crossfade: first the fade-out, then the fade-in.
	/// </summary>
	public float musicFadeTime = 0.25f;
	private bool fadingMusic = false;
	private float fadeTimer = 0;

	private bool fadeMusicOut = true;
	private string fadingMusicToo = string.Empty;
	private float initialFadeVolume = 1f;
	
	static float SfxVolume = 1.0f;
    static float MusicVolume = 1.0f;
    public static float soundVolume
    {
        get { return SfxVolume; }
        set { SfxVolume = value; IniManager.GetInstance().SetData("soundVolume", SfxVolume.ToString()); }
    }
    public static float musicVolume
    {
        get { return SoundSystem.MusicVolume; }
        set { Instance.SetMusicVolume(value); IniManager.GetInstance().SetData("musicVolume", SoundSystem.MusicVolume.ToString()); }
    }



	public void Awake()
	{
        MusicVolume = IniManager.GetInstance().GetFloat("musicVolume", 1.0f);
        SfxVolume = IniManager.GetInstance().GetFloat("soundVolume", 1.0f);
	}

    /// <summary>
    /// Touches musicSource only while it is playing, so a stopped source keeps its old volume;
    /// _sourceMusic is not changed here.
    /// </summary>
    public void SetMusicVolume(float vol)
    {
        MusicVolume = vol;

        if (null != musicSource)
        {
            if (musicSource.isPlaying == true)
            {
                musicSource.volume = vol;
            }
        }
    }


	public static bool Enable { get { return bEnabled; } 
								set 
								{ 
									bEnabled = value; 
									Instance.SetEnable( bEnabled );
                                    IniManager.GetInstance().SetData("Sound", bEnabled.ToString()); 
								} }
	/// <summary>
	/// Unmuting restarts _sourceMusic from the start of its clip, while musicSource is left as it
	/// is.
	/// </summary>
	public void SetEnable( bool m )
	{
		if( null != _sourceMusic )
		{
			_sourceMusic.mute = !m;
			if( !_sourceMusic.mute )
			{
				_sourceMusic.Play();
			}
		}
	}

    
    public void Start()
    {
        if (startingMusic != "Sound/")
        {
            musicSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
            AudioClip clip = (AudioClip)Resources.Load( startingMusic );
            // A missing clip is only logged; the null clip is still assigned, so the source plays
            // nothing.
            if (clip == null)
			{
				Debug.LogError( "Audioclip is null : " + startingMusic );
			}
            musicSource.clip = clip;
            musicSource.volume = MusicVolume;
            musicSource.loop = loopMusic;
            musicSource.Play();
        }

    }
    

	/// <summary>
	/// Runs the crossfade in two phases. With musicFadeTime 0.25 and initialFadeVolume 0.8, after
	/// 0.125 s step is 0.5 and the volume is 0.4. Once step exceeds 1, the new clip is loaded, the
	/// timer is reset and the volume climbs back toward 0.8 by the same rule. fadingMusic clears
	/// when that climb completes.
	/// </summary>
	public void Update(){
		if (fadingMusic) {
			fadeTimer += Time.deltaTime;
			if(fadeMusicOut){							
				float step = (fadeTimer / musicFadeTime);
				musicSource.volume = Mathf.Lerp(initialFadeVolume ,0, step);
				if( step > 1 ){
					fadeTimer = 0;
					fadeMusicOut = false;
                    AudioClip clip = (AudioClip)Resources.Load(fadingMusicToo);
					if ( clip == null ){
						Debug.LogError( "Audioclip is null : " + fadingMusicToo );
					}
					musicSource.Stop();
					musicSource.clip = clip;
					musicSource.volume = 0f;
					musicSource.Play();
				}
			}else{
				float step = (fadeTimer / musicFadeTime);
				musicSource.volume = Mathf.Lerp( 0 , initialFadeVolume, step);
				if( step > 1 ){
					fadingMusic = false;
				}
			}
		}
	}

	/// <summary>
	/// Needs the musicSource made in Start. With fade, loop is applied to the current clip at once,
	/// and the new clip is loaded only when Update finishes the fade-out.
	/// </summary>
	public void PlayMusic2(string source, bool loop, bool fade)
	{
		if (!fade) {
			AudioClip clip = (AudioClip)Resources.Load (source);
			if (clip == null) {
				Debug.LogError ("Audioclip is null : " + source);
			}
			musicSource.Stop ();
			musicSource.clip = clip;
            musicSource.volume = MusicVolume;
			musicSource.loop = loop;
			musicSource.Play ();
		} else {
			musicSource.loop = loop;
			initialFadeVolume = musicSource.volume;
			fadingMusic = true;
			fadeMusicOut = true;
			fadingMusicToo = source;
			fadeTimer = 0;
		}
	}

    

    public bool this[string sound] { get { return PlaySound(sound); } }



    /// <summary>
    /// Routes to _sourceMusic rather than musicSource, so vol is multiplied by soundVolume, Enable
    /// mutes it and a later call replaces the clip.
    /// </summary>
    public static bool PlayMusic( string sound, bool loop = true, float vol = 1.0f ) {
        return SoundSystem.Instance.PlaySound( sound, loop, vol );
	}

	AudioSource _sourceMusic;
	/// <summary>
	/// Reloads the clip on every call instead of using audioClips; on a missing clip it returns
	/// false and leaves _sourceMusic as it was.
	/// </summary>
	public bool PlaySound( string sound, bool loop, float volume )
	{
		AudioClip clip = (AudioClip)Resources.Load( sound );
		if ( clip == null )
		{
			Debug.LogError( "Audioclip is null : " + sound );
			return false;
		}

		if( null == _sourceMusic )
		{
			_sourceMusic = (AudioSource)gameObject.AddComponent( typeof( AudioSource ) );
		}
		_sourceMusic.clip = clip;
        _sourceMusic.volume = volume * (SoundSystem.SfxVolume);
		_sourceMusic.loop = loop;
		_sourceMusic.rolloffMode = AudioRolloffMode.Linear;
		_sourceMusic.Play();
		_sourceMusic.mute = !bEnabled;

		return true;
	}

	public static void StopMusic()
	{
		Instance.StopSound();
	}
	public void StopSound()
	{
		_sourceMusic.Stop();
		// Removes the component; the next PlaySound call adds a fresh one. Throws if no music
		// plays (PlaySound never ran, or the music is already stopped).
		Destroy( _sourceMusic, _sourceMusic.clip.length );
		_sourceMusic = null;
	}

	public static bool Play(string sound) { 
		return SoundSystem.Instance.PlaySound(sound); 
	}

	public bool PlaySound(string sound)
    {
		return PlaySound( sound, 1.0f );
	}


	
	
	public static bool Play(string sound, float vol) { 
		return Instance.PlaySound(sound, vol); 
	}

    /// <summary>
    /// Example: volume 0.5 with soundVolume 0.8 plays at 0.4. Because it returns true when
    /// disabled, callers cannot tell a skipped sound from a played one.
    /// </summary>
    public bool PlaySound( string sound, float volume )
    {
		if( !bEnabled ) return true;

		AudioClip clip = null;

		if( audioClips.ContainsKey(sound) ){
			clip = audioClips[sound];
		}else if( clip == null ){

			clip = (AudioClip)Resources.Load(sound);

			if ( clip == null )
			{		
				Debug.LogError( "Audioclip is null : " + sound );
				return false;
			}
			audioClips.Add(sound, clip);
		}
        // A fresh source per call lets effects overlap, and Destroy with the clip length removes
        // it once the clip has played through.
        AudioSource source = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        source.clip = clip;
        source.volume = volume * (SoundSystem.SfxVolume);
        source.loop = false;
        source.rolloffMode = AudioRolloffMode.Linear;
        source.Play();
		
        Destroy(source, source.clip.length);
		return true;
    }

    private static SoundSystem SingletonInstance;
	/// <summary>
	/// Finds an existing SoundSystem in the scene, or else creates a GameObject named
	/// SoundSystem_Singleton that carries one, and caches the result.
	/// </summary>
	public static SoundSystem Instance
	{
		get
		{
			if ( SingletonInstance == null)
			{
				SingletonInstance = FindObjectOfType(typeof(SoundSystem)) as SoundSystem;
				if(SingletonInstance == null)
				{
					GameObject SoundSingleton = new GameObject();
					SingletonInstance = SoundSingleton.AddComponent(typeof(SoundSystem)) as SoundSystem;
					SoundSingleton.name = "SoundSystem_Singleton";
				}
			}

			return SingletonInstance;
		}
	}

	public static void Vibration()
	{
		Handheld.Vibrate();
	}

}
