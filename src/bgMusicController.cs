/*
 * Plays looping background music and one-shot sound effects from one object that persists across
 * scene loads, and the first instance is kept in a static field. Start fills the theme and effect
 * lookup tables from inspector clips, so the play methods need it to have run. PlaySound picks a
 * clip by theme and StartPlay starts it. The FadeAudio coroutine changes the volume and sets
 * isFadeInProgress, so a new request can stop a fade that is still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class bgMusicController : MonoBehaviour {
	
	/// <summary>
	/// Keys into storage; every member is filled in Start, and PlaySound throws for any key without
	/// an entry.
	/// </summary>
	public enum ThemeId_ {
		mainMenu,
		shopMenu,
		farm,
		farm01mini,
		farm02mini,
		farm03mini,
		farmBonus,
		winter,
		winter01mini,
		winter02mini,
		winter03mini,
		winterBonus,
		space,
		space01mini,
		space02mini,
		space03mini,
		spaceBonus
	}
	
	private enum Fade_ {
		In,
		Out
	}
	public AudioClip mainMenuBGtheme;
	public AudioClip shopBGtheme;
	public AudioClip farmBGtheme;
	public AudioClip winterBGtheme;
	public AudioClip spaceBGtheme;
	public AudioClip farmBonusLevelBGtheme;
	public AudioClip[] farmMiniLevelsBGthemes;
	public AudioClip winterBonusLevelBGtheme;
	public AudioClip[] winterMiniLevelsBGthemes;
	public AudioClip spaceBonusLevelBGtheme;
	public AudioClip[] spaceMiniLevelsBGthemes;
	public static bgMusicController instance;
	
	private Dictionary<ThemeId_, AudioClip> storage = new Dictionary<ThemeId_, AudioClip>();
	public float fadeTime = 1f;
	public int fadeStepCount = 10;
	
	private AudioClip currentAudioClip;
	private bool isFadeInProgress = false;
	
	private AudioSource effectsSourse;
   	public List<AudioEffectPairs> audioEffects;
    private Hashtable audioEffectsHashes;
	
	private AudioSource effectsSourseArray;
   	public List<AudioEffectPairsArray> audioEffectsArray;
    private Hashtable audioEffectsHashesArray;
	
	private void Awake() {
		DontDestroyOnLoad( gameObject );
		if ( instance == null ) {
			instance = this;
		}
		audio.playOnAwake = false;
	}
	
	private void Start () {
		storage.Add( ThemeId_.mainMenu, 	mainMenuBGtheme );
		storage.Add( ThemeId_.shopMenu, 	shopBGtheme );
		storage.Add( ThemeId_.farm, 	 	farmBGtheme );
		storage.Add( ThemeId_.winter,   	winterBGtheme );
		storage.Add( ThemeId_.space,    	spaceBGtheme );
		storage.Add( ThemeId_.farmBonus, 	farmBonusLevelBGtheme );
		storage.Add( ThemeId_.winterBonus, 	winterBonusLevelBGtheme );
		storage.Add( ThemeId_.spaceBonus,  	spaceBonusLevelBGtheme );
		// Each mini-level array needs at least three clips, or indexing throws and the rest of
		// Start is skipped.
		storage.Add( ThemeId_.farm01mini,  	farmMiniLevelsBGthemes[0] );
		storage.Add( ThemeId_.farm02mini,  	farmMiniLevelsBGthemes[1] );
		storage.Add( ThemeId_.farm03mini,  	farmMiniLevelsBGthemes[2] );
		storage.Add( ThemeId_.winter01mini, winterMiniLevelsBGthemes[0] );
		storage.Add( ThemeId_.winter02mini, winterMiniLevelsBGthemes[1] );
		storage.Add( ThemeId_.winter03mini, winterMiniLevelsBGthemes[2] );
		storage.Add( ThemeId_.space01mini,  spaceMiniLevelsBGthemes[0]  );
		storage.Add( ThemeId_.space02mini,  spaceMiniLevelsBGthemes[1]  );
		storage.Add( ThemeId_.space03mini,  spaceMiniLevelsBGthemes[2]  );

        audioEffectsHashes = new Hashtable ( audioEffects.Count ) ;
        foreach(AudioEffectPairs item in audioEffects)
        {
			// Hashtable.Add throws if the inspector list names the same effect twice.
			audioEffectsHashes.Add(item.effect, item.clip);		
		}
		
		
		audioEffectsHashesArray = new Hashtable ( audioEffectsArray.Count ) ;
        foreach(AudioEffectPairsArray item in audioEffectsArray)
        {
			audioEffectsHashesArray.Add(item.effect, item.clips);		
		}
	}
	
	private void StartPlay() {
		if ( ! Config.soundsIsOn ) {
			return;	
		}
		
		// Asking for the clip already loaded does nothing, so the music doesn't restart.
		if ( audio.clip == currentAudioClip ) {
			return;
		}
		if ( audio.isPlaying ) {
			audio.Stop();	
		}
		
		audio.clip = currentAudioClip;
		audio.loop = true;
		audio.Play();
		StartCoroutine( "FadeAudio", Fade_.In );
	}
	
	public void PlaySound( ThemeId_ theme ) {
		if ( SystemInfo.deviceUniqueIdentifier == "00000000-0000-0000-0000-000000000000" ) {
			return;	
		}
		if ( isFadeInProgress ) {
				StopCoroutine("FadeAudio");
				isFadeInProgress = false;
				audio.volume = fadeTime;
		}
		// Throws before Start has run, because storage is still empty.
		currentAudioClip = storage[theme];
		StartPlay();
	}
	
	public void StopSound() {
		if ( isFadeInProgress ) {
				StopCoroutine("FadeAudio");
		}
		// The out-fade stops the source and clears its clip at the end, so a later PlaySound of
		// the same theme starts it again.
		StartCoroutine( "FadeAudio", Fade_.Out );
	}
	
	public void PauseSound( bool doPause = true ) {
		if ( doPause ) {
			audio.Pause();	
		} else {
			audio.Play();	
		}
	}
	
	IEnumerator FadeAudio( Fade_ fadeType ) {
		isFadeInProgress = true;
		// Volume runs between 0 and fadeTime, which with the default of 1 is full volume.
		float start = fadeType == Fade_.In ? 0.0f : fadeTime;
		float end 	= fadeType == Fade_.In ? fadeTime : 0.0f;
		
		float i = 0.0f;
		// Example: fadeTime 1 and fadeStepCount 10 give 0.1-second steps. i goes 0, 0.1, … up to
		// about 1.0, which makes about eleven volume updates.
		float step = fadeTime / fadeStepCount;
		
		while ( i <= fadeTime ) {
			audio.volume = Mathf.Lerp( start, end, i / fadeTime );
			yield return new WaitForSeconds( step );
			i += step;
		}
		
		if ( fadeType == Fade_.Out ) {
			audio.Stop();
			audio.clip = null;
		}
		isFadeInProgress = false;
	}
	
	
	
	public void PlayEffect( AudioEffect_ _effect )
	{
		if ( ! Config.soundsIsOn ) {
			return;	
		}
		if ( effectsSourse == null ) 
		{
			// Created on the first effect and kept apart from the music source, so one-shots never
			// replace the music clip.
			effectsSourse = gameObject.AddComponent<AudioSource>();
		}
    	if ( audioEffectsHashes.ContainsKey(_effect) )
    	{
			effectsSourse.PlayOneShot( (AudioClip)audioEffectsHashes[_effect] );
        }
        else
        {
           	Config.Log("Sound Not Found");
        }
    }
	
		public void PlayRandomizeEffect( AudioEffect2_ _effect )
	{
		if ( ! Config.soundsIsOn ) {
			return;	
		}
		if ( effectsSourseArray == null ) 
		{
			effectsSourseArray = gameObject.AddComponent<AudioSource>();
		}
    	if ( audioEffectsHashesArray.ContainsKey(_effect) )
    	{
			AudioClip[] arr = (AudioClip[])audioEffectsHashesArray[_effect];
			// The integer overload of Random.Range excludes the upper bound, so any index can be
			// picked; an empty array throws here.
			AudioClip clipToPlay = arr[Random.Range(0,arr.Length)];
			effectsSourseArray.PlayOneShot( clipToPlay );			
        }
        else
        {
           	Config.Log("Sound Not Found");
        }
    }
}


/// <summary>
/// Inspector pair mapping one effect to its clip; Start reads these into audioEffectsHashes, and
/// the array variant below feeds the random pick.
/// </summary>
[System.Serializable]
public class AudioEffectPairs
{
	public AudioEffect_ effect;
    public AudioClip clip;
}
[System.Serializable]
public class AudioEffectPairsArray
{
	public AudioEffect2_ effect;
    public AudioClip[] clips;
}
