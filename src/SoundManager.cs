/*
 * Holds one persistent sound instance, kept across scenes by the same Awake pattern as
 * PopupManager, with a click clip and a write-only volume setter for the attached AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	private static SoundManager m_Ins = null;
	
	public static SoundManager Ins {
		get {
			if( m_Ins == null ) {
				Debug.LogError( "Not Create SoundManager Instance!" );
			}
				
			return m_Ins;
		}
	}
	
	public AudioClip _audioClickBtn;
	
	public float bgmVolume {
        set { audio.volume = value; }
    }
	

	
	void Awake()
	{
		if( m_Ins != null ) {
			if( m_Ins != this )
				DestroyObject( gameObject );
		}
		else {
			m_Ins = this;
			DontDestroyOnLoad( gameObject );
		}
	}		
}
