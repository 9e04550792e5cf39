/*
 * A press-and-release toggle for music and sound: pressing nudges the button down, and releasing
 * lifts it back, flips staticScript.musicEnabled and pauses or resumes three audio sources to
 * match.
 */
using UnityEngine;

public class muteButtonScript : MonoBehaviour
{

    public Sprite playIcon;
    public Sprite muteIcon;
    public AudioClip switchOn;
    public AudioClip switchOff;
    public AudioSource bgMusic;
    public AudioSource cartBells;
    public AudioSource bgWindHowl;
    public SpriteRenderer _spriteR;

    void Start()
    {
        if (staticScript.musicEnabled == true)
        {
            _spriteR.sprite = playIcon;
        }

        else { _spriteR.sprite = muteIcon; }
    }

    void OnMouseDown()
    {
        Vector3 pos = transform.position;
        // Press and release shift by the same 0.05 units, so the button returns to its exact
        // starting height.
        pos.y -= 0.05f;
        transform.position = pos;

        if (staticScript.soundEnabled == true)
        {
            AudioSource.PlayClipAtPoint(switchOn, transform.position);
        }
    }

    void OnMouseUp()
    {
        Vector3 pos = transform.position;
        pos.y += 0.05f;
        transform.position = pos;

        // Checked before the flip below, so the click is heard when muting but not when unmuting.
        if (staticScript.soundEnabled == true)
        {
            AudioSource.PlayClipAtPoint(switchOff, transform.position);
        }

        staticScript.musicEnabled = !staticScript.musicEnabled;

        // soundEnabled is forced to match musicEnabled, so this one button mutes effects and music
        // together.
        if (staticScript.musicEnabled == false)
        {
            bgMusic.Pause();
            cartBells.Pause();
            bgWindHowl.Pause();
            staticScript.soundEnabled = false;
            _spriteR.sprite = muteIcon;
        }
        else
        {
            bgMusic.Play();
            cartBells.Play();
            bgWindHowl.Play();
            staticScript.soundEnabled = true;
            _spriteR.sprite = playIcon;
        }
    }


}
