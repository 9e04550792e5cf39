using UnityEngine;
using System.Collections;

public class goDeliveryScript : MonoBehaviour
{
	public GameObject owl; // drag owl prefab
	public GameObject ghost; // drag ghost prefab
	public GameObject balloon; // drag balloon prefab
	public GameObject silverStar; // drag silver star prefab
	public GameObject goldenStar; // drag golden star prefab
	public float aheadOfSanta = 15f;
	public float minHeight = -2f;
	public float maxHeight = 3f;

	// seconds between two of a kind; santaController changes them as the run goes on
	public float owlSpawnTime = 6f;
	public float balloonSpawnTime = 5f;
	public float silverStarSpawnTime = 10f;
	public float goldenStarSpawnTime = 25f;
	public float ghostSpawnTime = 15f;
	[HideInInspector]
	public bool ghostsCanBeDeployed;

	private Transform santa;

	void Start ()
	{
		santa = GameObject.Find("santa").transform;
		StartCoroutine("placeOwls");
		StartCoroutine("placeBalloons");
		StartCoroutine("placeSilverStars");
		StartCoroutine("placeGoldenStars");
	}

	void place (GameObject prefab, float height)
	{
		Instantiate(prefab, new Vector3(santa.position.x + aheadOfSanta, height, 0f), Quaternion.identity);
	}

	float randomHeight ()
	{
		return Random.Range(minHeight, maxHeight);
	}

	IEnumerator placeOwls ()
	{
		while (true)
		{
			place(owl, randomHeight());
			yield return new WaitForSeconds(owlSpawnTime);
		}
	}

	/// <summary>
	/// Two owls at a time, the second half the height range away from the first.
	/// </summary>
	IEnumerator placeOwls2 ()
	{
		while (true)
		{
			float height = randomHeight();
			float gap = (maxHeight - minHeight) / 2f;
			place(owl, height);
			place(owl, height - gap < minHeight ? height + gap : height - gap);
			yield return new WaitForSeconds(owlSpawnTime);
		}
	}

	IEnumerator placeBalloons ()
	{
		while (true)
		{
			place(balloon, randomHeight());
			yield return new WaitForSeconds(balloonSpawnTime);
		}
	}

	IEnumerator placeSilverStars ()
	{
		while (true)
		{
			place(silverStar, randomHeight());
			yield return new WaitForSeconds(silverStarSpawnTime);
		}
	}

	IEnumerator placeGoldenStars ()
	{
		while (true)
		{
			place(goldenStar, randomHeight());
			yield return new WaitForSeconds(goldenStarSpawnTime);
		}
	}

	IEnumerator ghostDeploySimple ()
	{
		while (ghostsCanBeDeployed)
		{
			place(ghost, randomHeight());
			yield return new WaitForSeconds(ghostSpawnTime);
		}
	}

	/// <summary>
	/// Ghosts come at santa's own height.
	/// </summary>
	IEnumerator ghostDeploy ()
	{
		while (ghostsCanBeDeployed)
		{
			place(ghost, santa.position.y);
			yield return new WaitForSeconds(ghostSpawnTime);
		}
	}
}
