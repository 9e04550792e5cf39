/*
 * Drives the player character of a side-scrolling run. It reads touch or mouse input to thrust
 * upward and drop gifts, keeps horizontal speed fixed, and turns travelled distance into score,
 * difficulty steps and milestone bonuses. Pickups and enemies reach it through trigger and
 * collision callbacks, which change score and health and then call updateHealthBar to recolour and
 * animate the bar. FixedUpdate notices when health reaches zero and calls gameOver once. gameOver
 * freezes the scene, writes run statistics into staticScript and PlayerPrefs, and schedules the
 * score card with Invoke. Difficulty is applied by writing spawn timings and spacing into
 * goDeliveryScript and generator instances.
 */
using System;
using System.Collections;
using UnityEngine;

public class santaController : MonoBehaviour
{
    public Transform groundCheckTransform;
    public LayerMask groundCheckLayerMask;
    public AudioClip ghostHitSound;
    public AudioClip owlHitSound;
    public AudioClip balloonHitSound;
    public AudioClip goldenStarSound;
    public AudioClip silverStarSound;
    public AudioClip healthUpSound;
    public AudioClip achievementSound;
    public AudioClip giftReceivalSound;
    public AudioClip gameOverSound;
    public AudioClip giftDeliverySound;
    public AudioClip menuSwish;
    public AudioClip santaLaugh;
    public AudioSource audioCartBells;
    public GameObject scoreCard;
    public GameObject blackDissolve;
    public GameObject healthAndScore;
    public GameObject giftButton;
    public GameObject healthBar;
    public GameObject goGenerator;
    public GameObject pauseButton;
    public GameObject parallaxBGs;
    public Sprite healthBarGreen;
    public Sprite healthBarOrange;
    public Sprite healthBarRed;
    public GameObject guiSantaScore;
    public GameObject guiSantaDistanceTravelled;
    public GameObject guiSantaGiftDelivery;
    public GameObject highScoreStamp;
    public GameObject[] gifts;
    public GameObject imgMileStone01;
    public GameObject imgMileStone02;
    public GameObject imgMileStone03;
    public GameObject imgMileStone04;
    public GameObject imgMileStone05;
    /// <summary>
    /// Set each frame by DisplayDistanceTravelled from the x position. The difficulty and milestone
    /// checks in Update read it, and so does gameOver.
    /// </summary>
    [HideInInspector]
    public int distanceTravelled;
    /// <summary>
    /// Holds bonus points only. Distance points (distance times 10) are added when the score is
    /// shown, and gameOver folds them in once.
    /// </summary>
    [HideInInspector]
    public int score;
    [HideInInspector]
    public bool dead;
    /// <summary>
    /// Count of gifted houses, written from outside this class. gameOver divides it by housesPlaced
    /// to get the delivery percentage.
    /// </summary>
    [HideInInspector]
    public float houseGifted;
    /// <summary>
    /// Set by other code to request a gift drop. Update spawns the gift and clears the flag, so
    /// each set drops one gift.
    /// </summary>
    [HideInInspector]
    public bool deliverGift;
    public goDeliveryScript _goScript;
    public achivementIcon _achievementIcon;
    public generator _propsGenerator;
    public GUIText guiScore;
    public GUIText tempdistanceT;
    public GUIText tempgiftPerc;
    /// <summary>
    /// Upward force added in each physics step while thrust is held, scaled by Time.deltaTime in
    /// FixedUpdate.
    /// </summary>
    public float jetpackForce = 1500f;
    /// <summary>
    /// Written into the body's x velocity in each physics step while alive. gameOver sets it to
    /// zero.
    /// </summary>
    public float forwardMovementSpeed = 3f;
    public int noGhostRegion = 100;
    /// <summary>
    /// Distance thresholds for milestone bonuses. Update checks them strictly in this order, and
    /// each one adds its own value to score once passed.
    /// </summary>
    public int firstMileStone = 200;
    public int secondMileStone = 1000;
    public int thirdMileStone = 2500;
    public int fourthMileStone = 5000;
    public int fifthMileStone = 10000;
    public int sixthMileStone = 20000;
    public int seventhMileStone = 30000;
    public int eighthMileStone = 40000;
    public int ninthMileStone = 50000;
    public int tenthMileStone = 100000;
    private bool ghostsCanBeDeplyed;
    [HideInInspector]
    public int health = 100;
    /// <summary>
    /// One flag per milestone. The else-if chain in Update only looks at the first one not yet
    /// passed.
    /// </summary>
    private bool firstMileStonePassed;
    private bool secondMileStonePassed;
    private bool thirdMileStonePassed;
    private bool fourthMileStonePassed;
    private bool fifthMileStonePassed;
    private bool sixthMileStonePassed;
    private bool seventhMileStonePassed;
    private bool eighthMileStonePassed;
    private bool ninthMileStonePassed;
    private bool tenthMileStonePassed;
    /// <summary>
    /// Set once by gameOver. It stops Update's input and scoring, and it keeps FixedUpdate from
    /// calling gameOver again.
    /// </summary>
    private bool gameOverFlag;
    private bool jetpackActive;
    /// <summary>
    /// Per-run hit counters. gameOver copies the owl, balloon and ghost counts into staticScript.
    /// </summary>
    private int hitByHouse;
    private int hitByOwl;
    private int hitByBalloon;
    private int hitByGhost;
    private int hitBySilverStar;
    private int hitByGoldenStar;
    private int highScore;
    private int longestRun;
    private float giftDelivery;
    private float housesPlaced;
    /// <summary>
    /// Screen areas built in Start: the thrust area and the narrow gift button strip beside it.
    /// </summary>
    private Rect touchRegion;
    private Rect giftButtonRegion;
    private bool useTouch = true;
    /// <summary>
    /// The next distance at which Update raises difficulty. It grows by distanceIncrementFactor
    /// after each step, so steps come after 500, 1000, 1500 and so on.
    /// </summary>
    private int distanceToAchieve = 500;
    private int distanceIncrementFactor = 500;
    /// <summary>
    /// Number of difficulty steps taken. Cases 1 to 8 of the switch in Update change spawn
    /// settings; later steps only tighten spacing.
    /// </summary>
    private int difficultyCounter;

    private void Start ()
    {
        // The Windows player, editor and web player read the Fire1 button; every other platform
        // reads touches.
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer) {
            this.useTouch = false;
        } else {
            this.useTouch = true;
        }
        // Both rects cover the bottom 87.5% of the screen height and split the width 87.5 to 12.5,
        // with the gift strip on the chosen side. On an 800 by 480 screen with the button on the
        // right, thrust covers x 0 to 700 and the gift strip x 700 to 800, both for y 0 to 420.
        // Touches above 420 hit neither.
        this.touchRegion = new Rect (!staticScript.giftButtonIsOnLeft ? 0f : Screen.width * 0.125f, 0f, Screen.width * 0.875f, Screen.height * 0.875f);
        this.giftButtonRegion = new Rect (!staticScript.giftButtonIsOnLeft ? Screen.width * 0.875f : 0f, 0f, Screen.width * 0.125f, Screen.height * 0.875f);
        // Cleared here and set by displayScoreCard, so it tells whether the card is up in this
        // run.
        staticScript.highScorePopupOnScreen = false;
        // Loads the saved records that gameOver compares against. On first launch the keys are
        // created with 0.
        if (PlayerPrefs.HasKey ("highScore")) {
            this.highScore = PlayerPrefs.GetInt ("highScore");
        } else {
            PlayerPrefs.SetInt ("highScore", 0);
        }
        if (PlayerPrefs.HasKey ("longestRun")) {
            this.longestRun = PlayerPrefs.GetInt ("longestRun");
        } else {
            PlayerPrefs.SetInt ("longestRun", 0);
        }
        // Started by name. The loop ends by itself once dead is set.
        base.StartCoroutine ("randomSantaLaugh");
        // In story telling mode the object generator stays inactive.
        if (!staticScript.storyTellingMode) {
            this.goGenerator.SetActive (true);
        }
    }

    private void FixedUpdate ()
    {
        // Thrust is added as force, so upward speed builds over the physics steps it is held.
        if (this.jetpackActive) {
            base.rigidbody2D.AddForce (new Vector2 (0f, this.jetpackForce * Time.deltaTime));
        }
        // Only x is overwritten, so thrust and collisions still change vertical motion while
        // forward speed stays constant.
        if (!this.dead) {
            Vector2 velocity = base.rigidbody2D.velocity;
            velocity.x = this.forwardMovementSpeed;
            base.rigidbody2D.velocity = velocity;
        }
        // Health is checked here rather than in the damage methods, so every damage source ends
        // the run through this one place, including a house hit that sets health to 0.
        // gameOverFlag limits it to a single call.
        if (this.health <= 0 && !this.gameOverFlag) {
            this.dead = true;
            this.gameOver ();
        }
    }

    private void Update ()
    {
        // After game over, input, difficulty and scoring stop entirely.
        if (!this.gameOverFlag) {
            if (this.useTouch) {
                // Any finger in the thrust area turns thrust on, and a finger lifted inside the
                // gift strip drops one gift. Thrust is cleared only when no finger is down at all.
                if (Input.touchCount > 0) {
                    foreach (Touch touch in Input.touches) {
                        if (this.touchRegion.Contains (touch.position)) {
                            this.jetpackActive = true;
                        } else if (this.giftButtonRegion.Contains (touch.position) && touch.phase == TouchPhase.Ended) {
                            // Picks a random prefab from gifts and spawns it at Santa's position.
                            UnityEngine.Object.Instantiate (this.gifts [UnityEngine.Random.Range (0, this.gifts.Length)], base.transform.position, Quaternion.identity);
                            if (staticScript.soundEnabled) {
                                AudioSource.PlayClipAtPoint (this.giftDeliverySound, base.transform.position);
                            }
                        }
                    }
                } else {
                    this.jetpackActive = false;
                }
            } else {
                this.jetpackActive = Input.GetButton ("Fire1");
            }
            // A dead Santa can't thrust, even while input is held.
            this.jetpackActive = (this.jetpackActive && !this.dead);
            // The Space key and the deliverGift flag also drop a gift, but without the delivery
            // sound.
            if (Input.GetKeyDown (KeyCode.Space) || this.deliverGift) {
                UnityEngine.Object.Instantiate (this.gifts [UnityEngine.Random.Range (0, this.gifts.Length)], base.transform.position, Quaternion.identity);
                this.deliverGift = false;
            }
            // At most one difficulty step runs per frame. Each step lowers the generator's minimum
            // spacing by 0.2, kept within 3 to 6, and sets the maximum 6 above it. Starting from
            // 6, steps give 5.8/11.8, then 5.6/11.6, down to 3/9 after fifteen steps.
            if (this.distanceTravelled > this.distanceToAchieve) {
                this.difficultyCounter++;
                this._propsGenerator.objectsMinDistance = Mathf.Clamp (this._propsGenerator.objectsMinDistance - 0.2f, 3f, 6f);
                this._propsGenerator.objectsMaxDistance = this._propsGenerator.objectsMinDistance + 6f;
                // Step 1 (past 500) starts simple ghost spawning. Steps 2 to 6 shorten ghost and
                // owl intervals and lengthen balloon and golden star ones; step 3 switches to
                // ghostDeploy and step 4 to placeOwls2. Steps 7 and 8 start ghostDeploySimple and
                // placeOwls again without stopping the others.
                switch (this.difficultyCounter) {
                case 1:
                    UnityEngine.Debug.Log ("No Ghost region passed");
                    this._goScript.ghostsCanBeDeployed = true;
                    this._goScript.ghostSpawnTime = 15f;
                    this._goScript.StartCoroutine ("ghostDeploySimple");
                    break;
                case 2:
                    UnityEngine.Debug.Log ("First mile stone passed");
                    this._goScript.ghostSpawnTime = 13f;
                    this._goScript.balloonSpawnTime = 5f;
                    this._goScript.owlSpawnTime = 5f;
                    this._goScript.silverStarSpawnTime = 10f;
                    this._goScript.goldenStarSpawnTime = 30f;
                    break;
                case 3:
                    UnityEngine.Debug.Log ("Second mile stone passed");
                    this._goScript.ghostSpawnTime = 11f;
                    this._goScript.StopCoroutine ("ghostDeploySimple");
                    this._goScript.StartCoroutine ("ghostDeploy");
                    this._goScript.balloonSpawnTime = 10f;
                    this._goScript.owlSpawnTime = 4f;
                    this._goScript.silverStarSpawnTime = 10f;
                    this._goScript.goldenStarSpawnTime = 35f;
                    break;
                case 4:
                    UnityEngine.Debug.Log ("Third mile stone passed");
                    this._goScript.ghostSpawnTime = 9f;
                    this._goScript.balloonSpawnTime = 15f;
                    this._goScript.owlSpawnTime = 4f;
                    this._goScript.StopCoroutine ("placeOwls");
                    this._goScript.StartCoroutine ("placeOwls2");
                    this._goScript.silverStarSpawnTime = 10f;
                    this._goScript.goldenStarSpawnTime = 40f;
                    break;
                case 5:
                    UnityEngine.Debug.Log ("fourth mile stone passed");
                    this._goScript.ghostSpawnTime = 7f;
                    this._goScript.balloonSpawnTime = 20f;
                    this._goScript.owlSpawnTime = 3f;
                    this._goScript.silverStarSpawnTime = 10f;
                    this._goScript.goldenStarSpawnTime = 50f;
                    break;
                case 6:
                    UnityEngine.Debug.Log ("fifth mile stone passed");
                    this._goScript.ghostSpawnTime = 5f;
                    this._goScript.balloonSpawnTime = 25f;
                    this._goScript.owlSpawnTime = 2f;
                    this._goScript.silverStarSpawnTime = 10f;
                    this._goScript.goldenStarSpawnTime = 50f;
                    break;
                case 7:
                    UnityEngine.Debug.Log ("sixth mile stone passed");
                    this._goScript.StartCoroutine ("ghostDeploySimple");
                    break;
                case 8:
                    UnityEngine.Debug.Log ("seventh mile stone passed");
                    this._goScript.StartCoroutine ("placeOwls");
                    break;
                }
                this.distanceToAchieve += this.distanceIncrementFactor;
            }
            // Only the first unpassed milestone is examined each frame, so milestones are awarded
            // in order and at most one per frame.
            if (!this.firstMileStonePassed) {
                // The marker image is shown 65 meters before the threshold and unparented so it
                // stays in place instead of following its former parent. For example, the first
                // appears once distance exceeds 135.
                if (this.imgMileStone01) {
                    if (this.distanceTravelled > this.firstMileStone - 65) {
                        this.imgMileStone01.transform.parent = null;
                        this.imgMileStone01.SetActive (true);
                    }
                }
                if (this.distanceTravelled > this.firstMileStone) {
                    this.firstMileStonePassed = true;
                    // The bonus equals the milestone distance, so passing 200 adds 200 points.
                    this.score += this.firstMileStone;
                    this._achievementIcon.showAchivement001 = true;
                    if (staticScript.soundEnabled) {
                        AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                    }
                }
            } else if (this.firstMileStonePassed && !this.secondMileStonePassed) {
                if (this.imgMileStone02) {
                    if (this.distanceTravelled > this.secondMileStone - 65) {
                        this.imgMileStone02.transform.parent = null;
                        this.imgMileStone02.SetActive (true);
                    }
                }
                if (this.distanceTravelled > this.secondMileStone) {
                    this.secondMileStonePassed = true;
                    this.score += this.secondMileStone;
                    this._achievementIcon.showAchivement002 = true;
                    if (staticScript.soundEnabled) {
                        AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                    }
                }
            } else if (this.firstMileStonePassed && this.secondMileStonePassed && !this.thirdMileStonePassed) {
                if (this.imgMileStone03) {
                    if (this.distanceTravelled > this.thirdMileStone - 65) {
                        this.imgMileStone03.transform.parent = null;
                        this.imgMileStone03.SetActive (true);
                    }
                }
                if (this.distanceTravelled > this.thirdMileStone) {
                    this.thirdMileStonePassed = true;
                    this.score += this.thirdMileStone;
                    this._achievementIcon.showAchivement003 = true;
                    if (staticScript.soundEnabled) {
                        AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                    }
                }
            } else if (this.firstMileStonePassed && this.secondMileStonePassed && this.thirdMileStonePassed && !this.fourthMileStonePassed) {
                if (this.imgMileStone04) {
                    if (this.distanceTravelled > this.fourthMileStone - 65) {
                        this.imgMileStone04.transform.parent = null;
                        this.imgMileStone04.SetActive (true);
                    }
                }
                if (this.distanceTravelled > this.fourthMileStone) {
                    this.fourthMileStonePassed = true;
                    this.score += this.fourthMileStone;
                    this._achievementIcon.showAchivement004 = true;
                    if (staticScript.soundEnabled) {
                        AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                    }
                }
            } else if (this.firstMileStonePassed && this.secondMileStonePassed && this.thirdMileStonePassed && this.fourthMileStonePassed && !this.fifthMileStonePassed) {
                if (this.imgMileStone05) {
                    if (this.distanceTravelled > this.fifthMileStone - 65) {
                        this.imgMileStone05.transform.parent = null;
                        this.imgMileStone05.SetActive (true);
                    }
                }
                if (this.distanceTravelled > this.fifthMileStone) {
                    this.fifthMileStonePassed = true;
                    this.score += this.fifthMileStone;
                    this._achievementIcon.showAchivement005 = true;
                    if (staticScript.soundEnabled) {
                        AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                    }
                }
            } else if (this.firstMileStonePassed && this.secondMileStonePassed && this.thirdMileStonePassed && this.fourthMileStonePassed && this.fifthMileStonePassed && !this.sixthMileStonePassed) {
                // Milestones six to ten have no marker image or achievement icon, only the bonus
                // and the sound.
                if (this.distanceTravelled > this.sixthMileStone) {
                    UnityEngine.Debug.Log ("sixth mile stone passed");
                    this.sixthMileStonePassed = true;
                    this.score += this.sixthMileStone;
                    if (staticScript.soundEnabled) {
                        AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                    }
                }
            } else if (this.firstMileStonePassed && this.secondMileStonePassed && this.thirdMileStonePassed && this.fourthMileStonePassed && this.fifthMileStonePassed && this.sixthMileStonePassed && !this.seventhMileStonePassed) {
                if (this.distanceTravelled > this.seventhMileStone) {
                    UnityEngine.Debug.Log ("seventh mile stone passed");
                    this.seventhMileStonePassed = true;
                    this.score += this.seventhMileStone;
                    if (staticScript.soundEnabled) {
                        AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                    }
                }
            } else if (this.firstMileStonePassed && this.secondMileStonePassed && this.thirdMileStonePassed && this.fourthMileStonePassed && this.fifthMileStonePassed && this.sixthMileStonePassed && this.seventhMileStonePassed && !this.eighthMileStonePassed) {
                if (this.distanceTravelled > this.eighthMileStone) {
                    UnityEngine.Debug.Log ("eighth mile stone passed");
                    this.eighthMileStonePassed = true;
                    this.score += this.eighthMileStone;
                    if (staticScript.soundEnabled) {
                        AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                    }
                }
            } else if (this.firstMileStonePassed && this.secondMileStonePassed && this.thirdMileStonePassed && this.fourthMileStonePassed && this.fifthMileStonePassed && this.sixthMileStonePassed && this.seventhMileStonePassed && this.eighthMileStonePassed && !this.ninthMileStonePassed) {
                if (this.distanceTravelled > this.ninthMileStone) {
                    UnityEngine.Debug.Log ("ninth mile stone passed");
                    this.ninthMileStonePassed = true;
                    this.score += this.ninthMileStone;
                    if (staticScript.soundEnabled) {
                        AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                    }
                }
            } else if (this.firstMileStonePassed && this.secondMileStonePassed && this.thirdMileStonePassed && this.fourthMileStonePassed && this.fifthMileStonePassed && this.sixthMileStonePassed && this.seventhMileStonePassed && this.eighthMileStonePassed && this.ninthMileStonePassed && !this.tenthMileStonePassed && this.distanceTravelled > this.tenthMileStone) {
                UnityEngine.Debug.Log ("tenth mile stone passed");
                this.tenthMileStonePassed = true;
                this.score += this.tenthMileStone;
                if (staticScript.soundEnabled) {
                    AudioSource.PlayClipAtPoint (this.achievementSound, base.transform.position);
                }
            }
            this.DisplayScore ();
            this.DisplayDistanceTravelled ();
        }
    }

    private void OnCollisionEnter2D (Collision2D col)
    {
        // A solid collision with a house sets health to 0, and the run ends in the next
        // FixedUpdate.
        if (col.collider.CompareTag ("house")) {
            this.hitByHouse++;
            this.health = 0;
            this.updateHealthBar ();
        }
    }

    private void OnTriggerEnter2D (Collider2D coll)
    {
        // The tag decides the handler. The counters feed the end-of-run statistics.
        if (coll.collider2D.CompareTag ("EnemyOwl")) {
            this.hitByOwl++;
            this.hitByEnemyOwl (coll);
        } else if (coll.collider2D.CompareTag ("powerUp")) {
            this.hitByBalloon++;
            this.CollectBalloons (coll);
        } else if (coll.collider2D.CompareTag ("EnemyGhost")) {
            this.hitByGhost++;
            this.hitByEnemyGhost (coll);
        } else if (coll.collider2D.CompareTag ("silverStar")) {
            this.hitBySilverStar++;
            this.hitBySilverStarGo (coll);
        } else if (coll.collider2D.CompareTag ("goldenStar")) {
            this.hitByGoldenStar++;
            this.hitByGoldenStarGo (coll);
        }
    }

    private void CollectBalloons (Collider2D balloonCollider)
    {
        // Balloons only add 50 points; they don't restore health.
        this.score += 50;
        UnityEngine.Object.Destroy (balloonCollider.gameObject);
        if (staticScript.soundEnabled) {
            AudioSource.PlayClipAtPoint (this.balloonHitSound, base.transform.position);
        }
    }

    private void hitByEnemyOwl (Collider2D owlCollider)
    {
        // Owls cost 15 health and cause 3 blinks, about 0.6 s.
        this.health -= 15;
        this.updateHealthBar ();
        UnityEngine.Object.Destroy (owlCollider.gameObject);
        base.StartCoroutine ("blinkSanta", 3);
        if (staticScript.soundEnabled) {
            AudioSource.PlayClipAtPoint (this.owlHitSound, base.transform.position);
        }
    }

    private void hitByEnemyGhost (Collider2D ghostCollider)
    {
        // Ghosts cost 25 health and cause 6 blinks, about 1.2 s.
        this.health -= 25;
        this.updateHealthBar ();
        UnityEngine.Object.Destroy (ghostCollider.gameObject);
        base.StartCoroutine ("blinkSanta", 6);
        if (staticScript.soundEnabled) {
            AudioSource.PlayClipAtPoint (this.ghostHitSound, base.transform.position);
        }
    }

    private void hitBySilverStarGo (Collider2D silverStarCollider)
    {
        this.score += 100;
        UnityEngine.Object.Destroy (silverStarCollider.gameObject);
        if (staticScript.soundEnabled) {
            AudioSource.PlayClipAtPoint (this.silverStarSound, base.transform.position);
        }
    }

    private void hitByGoldenStarGo (Collider2D goldenStarCollider)
    {
        this.score += 300;
        // Golden stars also heal 20, capped at 100: at 90 health the result is 100, not 110.
        this.health += 20;
        if (this.health > 100) {
            this.health = 100;
        }
        this.updateHealthBar ();
        UnityEngine.Object.Destroy (goldenStarCollider.gameObject);
        if (staticScript.soundEnabled) {
            AudioSource.PlayClipAtPoint (this.goldenStarSound, base.transform.position);
        }
    }

    private void DisplayDistanceTravelled ()
    {
        // A position left of the origin counts as zero distance.
        if (base.transform.position.x < 0f) {
            this.distanceTravelled = 0;
        } else {
            // The cast happens before the multiply, so distance moves in steps of 10: x = 12.7
            // gives 120.
            this.distanceTravelled = (int)base.transform.position.x * 10;
        }
    }

    private void DisplayScore ()
    {
        // The shown score is distance times 10 plus bonuses: a distance of 120 with a 250 bonus
        // displays 1450.
        this.guiScore.text = (this.distanceTravelled * 10 + this.score).ToString ();
    }

    private void gameOver ()
    {
        // Set first so that Update and FixedUpdate stop acting on this run at once.
        this.gameOverFlag = true;
        if (staticScript.soundEnabled) {
            AudioSource.PlayClipAtPoint (this.gameOverSound, base.transform.position);
        }
        this.audioCartBells.Stop ();
        // Timed sequence: Santa is hidden at 1 s, the score card appears at 1.5 s and the result
        // texts at 2.25 s.
        base.Invoke ("displayScoreCard", 1.5f);
        base.Invoke ("displayScores", 2.25f);
        this.forwardMovementSpeed = 0f;
        base.rigidbody2D.velocity = Vector2.zero;
        // Stopping the blink keeps it from turning the sprite back on after it is hidden below.
        base.StopCoroutine ("blinkSanta");
        base.GetComponent<SpriteRenderer> ().enabled = false;
        base.Invoke ("hideSanta", 1f);
        this.blackDissolve.SetActive (true);
        this.healthAndScore.SetActive (false);
        this.giftButton.SetActive (false);
        this.pauseButton.SetActive (false);
        // Freezes the parallax layers by setting each child's Animator speed to 0. Children
        // without an Animator are skipped.
        for (int i = 0; i < this.parallaxBGs.transform.childCount; i++) {
            if (this.parallaxBGs.transform.GetChild (i).GetComponent<Animator> ()) {
                this.parallaxBGs.transform.GetChild (i).GetComponent<Animator> ().speed = 0f;
            }
        }
        // Reads the house count from the generator on this same object.
        this.housesPlaced = base.GetComponent<generator> ().housesPlaced;
        staticScript.totalHousesPlaced = (int)(this.housesPlaced - 1f);
        staticScript.totalHousesGifted = (int)this.houseGifted;
        staticScript.totalOwlsHit = this.hitByOwl;
        staticScript.totalBalloonsCollected = this.hitByBalloon;
        staticScript.totalGhostsEncountered = this.hitByGhost;
        // Distance points are folded into score here, using the same sum DisplayScore shows.
        // gameOverFlag keeps this to one time.
        this.score = this.distanceTravelled * 10 + this.score;
        staticScript.santaScore = this.score;
        this.guiSantaScore.guiText.text = this.score.ToString () + " Points";
        staticScript.santaDistanceTravelled = this.distanceTravelled;
        this.guiSantaDistanceTravelled.guiText.text = this.distanceTravelled.ToString () + " Meters";
        // Delivery percentage: 3 gifted of 4 placed gives 75, shown as "75 % Delivered" after F0
        // rounding.
        this.giftDelivery = this.houseGifted / this.housesPlaced * 100f;
        this.guiSantaGiftDelivery.guiText.text = (this.houseGifted / this.housesPlaced * 100f).ToString ("F0") + " % Delivered";
        UnityEngine.Debug.Log ("Houses Placed so far : " + this.housesPlaced);
        UnityEngine.Debug.Log ("Houses Gifted : " + this.houseGifted);
        UnityEngine.Debug.Log ("Owl hits : " + this.hitByOwl);
        UnityEngine.Debug.Log ("Balloon Collected : " + this.hitByBalloon);
        UnityEngine.Debug.Log ("Ghost encounter : " + this.hitByGhost);
        UnityEngine.Debug.Log ("Gift Delivery : " + this.giftDelivery + " %");
        // Records are compared with the values loaded in Start and saved only when beaten. The
        // stamp appears only for a new high score.
        if (this.score > this.highScore) {
            UnityEngine.Debug.Log ("We have a new High Score");
            PlayerPrefs.SetInt ("highScore", this.score);
            this.highScoreStamp.SetActive (true);
        }
        if (this.distanceTravelled > this.longestRun) {
            UnityEngine.Debug.Log ("We have a new longest Run record");
            PlayerPrefs.SetInt ("longestRun", this.distanceTravelled);
        }
    }

    private void displayScores ()
    {
        this.guiSantaScore.SetActive (true);
        this.guiSantaDistanceTravelled.SetActive (true);
        this.guiSantaGiftDelivery.SetActive (true);
    }

    private void hideSanta ()
    {
        base.gameObject.SetActive (false);
    }

    private void displayScoreCard ()
    {
        this.scoreCard.SetActive (true);
        if (staticScript.soundEnabled) {
            AudioSource.PlayClipAtPoint (this.menuSwish, base.transform.position);
        }
        staticScript.highScorePopupOnScreen = true;
        // Looks up the object named "black" and hides its current lost picture. The scene must
        // contain that object with a gameOverAnimRandomPickUp.
        GameObject.Find ("black").GetComponent<gameOverAnimRandomPickUp> ().currentLostPicture.SetActive (false);
    }

    private void updateHealthBar ()
    {
        // Colour bands: 1 to 33 red, 34 to 66 orange, above 66 green. At 0 or below, the sprite is
        // left as it was.
        if (this.health > 0 && this.health <= 33) {
            this.healthBar.GetComponent<SpriteRenderer> ().sprite = this.healthBarRed;
        } else if (this.health > 33 && this.health <= 66) {
            this.healthBar.GetComponent<SpriteRenderer> ().sprite = this.healthBarOrange;
        } else if (this.health > 66) {
            this.healthBar.GetComponent<SpriteRenderer> ().sprite = this.healthBarGreen;
        }
        Vector3 localScale = this.healthBar.transform.localScale;
        // The bar's x scale runs 0 to 1 for 0 to 100 health, so it is multiplied by 100 to
        // compare. For example, scale 0.85 with health 70 starts the decrease animation from 85
        // down to 70.
        localScale.x *= 100f;
        if (this.health > localScale.x) {
            base.StartCoroutine ("healthBarIncAnimation", localScale);
        } else if (this.health < localScale.x) {
            base.StartCoroutine ("healthBarDecAnimation", localScale);
        }
    }

    private IEnumerator healthBarIncAnimation (Vector3 lscale)
    {
        // Steps the scale by 0.01 every 0.05 s up to the current health. Health is read on each
        // pass, so later changes move the target. Going from 70 to 90 takes 21 steps, about a
        // second.
        for (int i = (int)lscale.x; i <= this.health; i++) {
            lscale.x = i * 0.01f;
            this.healthBar.transform.localScale = lscale;
            yield return new WaitForSeconds (0.05f);
        }
    }

    private IEnumerator healthBarDecAnimation (Vector3 lscale)
    {
        // Steps downward the same way, stopping at the current health or at 0 so the scale never
        // goes negative.
        for (int i = (int)lscale.x; i >= this.health && i >= 0; i--) {
            lscale.x = i * 0.01f;
            this.healthBar.transform.localScale = lscale;
            yield return new WaitForSeconds (0.05f);
        }
    }

    private IEnumerator blinkSanta (int count)
    {
        SpriteRenderer _sprite = base.GetComponent<SpriteRenderer> ();
        int i = 0;
        // Each cycle hides the sprite for 0.1 s and then shows it for 0.1 s, so it always ends
        // visible.
        while (i < count) {
            _sprite.enabled = false;
            yield return new WaitForSeconds (0.1f);
            _sprite.enabled = true;
            yield return new WaitForSeconds (0.1f);
            i++;
        }
    }

    private IEnumerator randomSantaLaugh ()
    {
        // Laughs at once, then again after a random whole-second wait of 10 to 119 s. It checks
        // musicEnabled rather than soundEnabled. Death is only noticed after the current wait
        // ends.
        while (!this.dead) {
            if (staticScript.musicEnabled) {
                AudioSource.PlayClipAtPoint (this.santaLaugh, base.transform.position);
            }
            yield return new WaitForSeconds (UnityEngine.Random.Range (10, 120));
        }
    }

    private void tempDisplay ()
    {
        this.tempdistanceT.text = this.distanceTravelled.ToString ();
        // Refreshes the house count from the generator before computing the gift percentage.
        this.housesPlaced = base.GetComponent<generator> ().housesPlaced;
        this.tempgiftPerc.text = (this.houseGifted / this.housesPlaced * 100f).ToString ();
    }

    /// <summary>
    /// Public entry for other scripts. It costs 5 health and updates the bar; a result at or below
    /// 0 ends the run in FixedUpdate.
    /// </summary>
    public void houseMissedHealthLoss ()
    {
        this.health -= 5;
        this.updateHealthBar ();
    }
}
