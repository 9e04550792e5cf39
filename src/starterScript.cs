using UnityEngine;
using System.Collections;

public class starterScript : MonoBehaviour
{
	public santaController _santa; // drag santa object to this slot
	public Sprite counterBG; // drag counter background sprite

	// add to Hierarchy
	public Sprite number3; // add number3 sprite
	public Sprite number2; // add number2 sprite
	public Sprite number1; // add number1 sprite
	public Sprite goImg; // add go sprite

	public GameObject tapInstruction; // drag "tapInstruction" from hierarchy
	public GameObject highScoreTag; // drag "highScoreTag" from hierarchy
	public GameObject storyTelling; // drag "storyTelling" from hierarchy
	public GameObject scoreDisplay; // drag "scoreDisplay" from hierarchy
	public GameObject pauseButton; // drag "pauseButton" from hierarchy
	public GameObject giftButton; // drag "giftButton" from hierarchy
    public GameObject parallaxBgs; // drag parallax backgrounds from hierarchy to start/pause animator speed
	
	public AudioClip beepDigit; // drag beep sound file on to such slot
	public AudioClip beepText; // drag beep sound file on to such slot
	public AudioSource audioCartBells; // drag main camera on such slot
	
	private SpriteRenderer _sprite; // to work switching sprites
	private float santaSpeed;
	
	/// <summary>
	/// Santa is held still and kinematic, so gravity cannot pull it, until the countdown restores
	/// the saved speed.
	/// </summary>
	void Start () 
	{
		santaSpeed = _santa.forwardMovementSpeed; // save santa's movement speed to temp var
		_santa.forwardMovementSpeed = 0;// initialize santa with 0 movement
		_santa.GetComponent<Rigidbody2D>().isKinematic = true;
		_sprite = GetComponent<SpriteRenderer>();
		// GetInt gives 0 when no high score is saved, so the tag stays hidden on a first run.
		if(PlayerPrefs.GetInt("highScore") > 0)
			highScoreTag.SetActive(true);

		// stop parallax background animations until count down ends
		for (int i = 0; i < parallaxBgs.transform.childCount; i++)
		{  
			// Make sure script does not fails if there is a object that 
			// doesn't have 'Animator' in it
			if(parallaxBgs.transform.GetChild(i).GetComponent<Animator>())
			{
				parallaxBgs.transform.GetChild(i).GetComponent<Animator>().speed = 0f;
			}
		}

		// story telling mode on? no countdown yet
		if(staticScript.storyTellingMode)
		{
			scoreDisplay.SetActive(false);
			pauseButton.SetActive(false);
			giftButton.SetActive(false);
			storyTelling.SetActive(true);
		}
		else
			StartCoroutine("countDown");
	}
	public void startCountDown () 
	{
		// Started by name, as in Start, so renaming countDown breaks both without a compile error.
		StartCoroutine("countDown");
	}

	/// <summary>
	/// A tap on the story ends it for good: buttons and object generator come back and the
	/// countdown starts.
	/// </summary>
	public void endStory ()
	{
		staticScript.storyTellingMode = false;
		scoreDisplay.SetActive(true);
		pauseButton.SetActive(true);
		giftButton.SetActive(true);
		_santa.goGenerator.SetActive(true);
		storyTelling.SetActive(false);
		startCountDown();
	}
	
	/// <summary>
	/// Timeline: digits at 0, 1 and 2 s, "go" at 3 s, run starts at 4 s, panel closes at 7 s.
	/// </summary>
	IEnumerator countDown()
	{
		_sprite.sprite = number3;
		if(staticScript.soundEnabled)
			AudioSource.PlayClipAtPoint(beepDigit,transform.position);
		yield return new WaitForSeconds(1);
		_sprite.sprite = number2;
		if(staticScript.soundEnabled)
			AudioSource.PlayClipAtPoint(beepDigit,transform.position);
		yield return new WaitForSeconds(1);
		_sprite.sprite = number1;
		if(staticScript.soundEnabled)
			AudioSource.PlayClipAtPoint(beepDigit,transform.position);
		yield return new WaitForSeconds(1);
		_sprite.sprite = goImg;
		if(staticScript.soundEnabled)
			AudioSource.PlayClipAtPoint(beepText,transform.position);
		yield return new WaitForSeconds(0.5f);
		tapInstruction.SetActive(true);
		_sprite.enabled = false;
		// Hides the parent's background sprite; the parent itself stays active until the end.
		transform.parent.GetComponent<SpriteRenderer>().enabled = false;
		highScoreTag.SetActive(false);
		yield return new WaitForSeconds(0.5f);

        // start parallax background animations
        for (int i = 0; i < parallaxBgs.transform.childCount; i++)
        {  
            // Make sure script does not fails if there is a object that 
            // doesn't have 'Animator' in it
            if(parallaxBgs.transform.GetChild(i).GetComponent<Animator>())
            {
                parallaxBgs.transform.GetChild(i).GetComponent<Animator>().speed = 1f;
            }
        }

        _santa.forwardMovementSpeed = santaSpeed;
		_santa.GetComponent<Rigidbody2D>().isKinematic = false;
		if(staticScript.musicEnabled)
			audioCartBells.Play();
		yield return new WaitForSeconds(3);
		// Deactivating the parent also deactivates this object, which ends the coroutine.
		transform.parent.gameObject.SetActive(false);
	}
}
