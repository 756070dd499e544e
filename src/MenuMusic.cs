/*
 * Plays the attached audio at startup only when the menu music option is ON; Play and Stop skip
 * that check.
 */
using UnityEngine;

public class MenuMusic : MonoBehaviour
{
	public SoundFXManager soundFXManager;
	
	public UIButton menuIpodMusicButton;
	
	void Awake()
	{
		audio.ignoreListenerVolume = true;
	}
	
	void Start()
	{
		PlayOptionally();	
	}
	
	public void PlayOptionally()
	{
		if (GlobalGameOptions.GetMenuMusicState()!=MUSIC_OPTION.ON) return;
		Play();
	}
			
	public void Play()
	{  
		audio.Play();
	}	
	
	public void Stop()
	{ 
		audio.Stop();		
	}
	

}
