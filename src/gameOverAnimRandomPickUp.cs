using UnityEngine;

public class gameOverAnimRandomPickUp : MonoBehaviour
{
	public GameObject[] lostPictures; // children of "black", all hidden at first
	[HideInInspector]
	public GameObject currentLostPicture;

	void OnEnable ()
	{
		currentLostPicture = lostPictures[Random.Range(0, lostPictures.Length)];
		currentLostPicture.SetActive(true);
	}
}
