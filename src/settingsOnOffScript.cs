/*
 * Drives a settings-menu toggle, choosing which setting it flips by matching the GameObject's name
 * against three fixed names. Start shows the on or off sprite from the shared staticScript flag.
 * Each click inverts that flag, swaps the sprite and sets the matching click clip. Any other name
 * leaves the button doing nothing.
 */
using UnityEngine;

public class settingsOnOffScript : MonoBehaviour
{
	// first - when it's on
	// 2nd - when it's off
	public Sprite onSprite;
	public Sprite offSprite;

	public AudioSource audioS; // this object's audio source
	public AudioClip switchOn; // this object's audio clip when switch is on
	public AudioClip switchOff; // this object's audio clip when switch is off

	// to work
	private SpriteRenderer _sprite; // this object's sprite renderer component;
	/// <summary>
	/// Found in Start from Camera.main, so the scene needs a main camera with an AudioSource.
	/// </summary>
	private AudioSource _music; // main camera's audio source
	
	
	void Start ()
	{
		_sprite = GetComponent<SpriteRenderer>();
		_music = Camera.main.GetComponent<AudioSource>();

		// onSprite means the flag is true; for the gift button that means the button sits on the
		// left.
		switch(gameObject.name)
		{
		case "musicOnButtonSettingsMenu":
			if(staticScript.musicEnabled)
				_sprite.sprite = onSprite;
			else
				_sprite.sprite = offSprite;
			break;
		case "soundOnButtonSettingsMenu":
			if(staticScript.soundEnabled)
				_sprite.sprite = onSprite;
			else
				_sprite.sprite = offSprite;
			break;
		case "giftButtonLeftRightSettingsMenu":
			if(staticScript.giftButtonIsOnLeft)
				_sprite.sprite = onSprite;
			else
				_sprite.sprite = offSprite;
            break;
		}
	}

	void OnMouseDown()
	{
		switch(gameObject.name)
		{
		case "musicOnButtonSettingsMenu":
			staticScript.musicEnabled = !staticScript.musicEnabled;
			if(staticScript.musicEnabled)
			{
				_sprite.sprite = onSprite;
				audioS.clip = switchOn;
				// Pause then Play on the camera source resumes the music where it stopped instead
				// of restarting it.
				_music.Play();
			}
			else
			{
				_sprite.sprite = offSprite;
				audioS.clip = switchOff;
				_music.Pause();
			}				
			break;
		case "soundOnButtonSettingsMenu":
			staticScript.soundEnabled = !staticScript.soundEnabled;
			if(staticScript.soundEnabled)
			{
				_sprite.sprite = onSprite;
				audioS.clip = switchOn;
			}
			else
			{
				_sprite.sprite = offSprite;
				audioS.clip = switchOff;
			}
			break;
		case "giftButtonLeftRightSettingsMenu":
			staticScript.giftButtonIsOnLeft = !staticScript.giftButtonIsOnLeft;
			if(staticScript.giftButtonIsOnLeft)
			{
				_sprite.sprite = onSprite;
				audioS.clip = switchOn;
			}
			else
			{
				_sprite.sprite = offSprite;
				audioS.clip = switchOff;
			}
			break;
		}
		// Checked after the switch, so turning sound off clicks silently while turning it back on
		// plays switchOn.
		if(staticScript.soundEnabled)
			audioS.Play();
	}
}
