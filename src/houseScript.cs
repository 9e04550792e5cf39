/*
 * Marks a house as gifted once: swaps its sprite, triggers its children's animations, credits the
 * santa object with points and plays sounds, while offChange only resets the sprite.
 */
using UnityEngine;

public class houseScript : MonoBehaviour
{

    public Sprite off;
    public Sprite on;

    public AudioClip giftReceivalSound;
    public AudioClip[] kidsLaugh;


    [HideInInspector]
    public bool alreadyGifted = false;
    private SpriteRenderer _sprite;

    void Start()
    {
        _sprite = GetComponent<SpriteRenderer>();
    }

    public void onChange()
    {
        // The alreadyGifted guard makes repeat gifts score nothing; offChange does not clear it.
        if (alreadyGifted == false)
        {
            _sprite.sprite = on;
            foreach (Transform child in transform)
            {
                child.GetComponent<Animator>().SetTrigger("gifted");
            }
            // Scoring is skipped when no object named santa exists; each gift adds 100 to score
            // and one to houseGifted.
            if (GameObject.Find("santa"))
            {
                GameObject.Find("santa").GetComponent<santaController>().score += 100;
                GameObject.Find("santa").GetComponent<santaController>().houseGifted += 1;
            }

            if (staticScript.soundEnabled == true)
            {
                AudioSource.PlayClipAtPoint(giftReceivalSound, transform.position);
                // Picks one laugh at random; Random.Range with int bounds excludes the upper
                // bound.
                AudioSource.PlayClipAtPoint(kidsLaugh[Random.Range(0, kidsLaugh.Length)], transform.position);
            }

            alreadyGifted = true;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // A gift that reaches the house delivers it.
        if (col.CompareTag("gift"))
            onChange();
    }

    public void offChange()
    {
        _sprite.sprite = off;
    }
}
