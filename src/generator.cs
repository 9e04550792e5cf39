using UnityEngine;
using System.Collections.Generic;

public class generator : MonoBehaviour
{
	public GameObject[] availableHouses; // house prefabs to pick from
	public float objectsMinDistance = 5f;
	public float objectsMaxDistance = 10f;
	[HideInInspector]
	public int housesPlaced;

	private List<GameObject> houses = new List<GameObject>();
	private float lastHouseX;
	private float screenWidthInPoints;

	void Start ()
	{
		screenWidthInPoints = 2f * Camera.main.orthographicSize * Camera.main.aspect;
		lastHouseX = transform.position.x;
	}

	/// <summary>
	/// Keeps houses placed up to a screen ahead of santa, each a random gap beyond the last, and
	/// removes those a screen behind.
	/// </summary>
	void FixedUpdate ()
	{
		float x = transform.position.x;
		foreach (GameObject house in houses.ToArray())
		{
			if (house.transform.position.x < x - screenWidthInPoints)
			{
				houses.Remove(house);
				Destroy(house);
			}
		}
		while (lastHouseX < x + screenWidthInPoints)
		{
			lastHouseX += Random.Range(objectsMinDistance, objectsMaxDistance);
			GameObject prefab = availableHouses[Random.Range(0, availableHouses.Length)];
			GameObject house = (GameObject)Instantiate(prefab, new Vector3(lastHouseX, prefab.transform.position.y, 0f), Quaternion.identity);
			// temp001 knows a house by this name.
			house.name = "house";
			houses.Add(house);
			housesPlaced++;
		}
	}
}
