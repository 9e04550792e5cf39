/*
 * Shows one of five milestone icons whenever its flag is raised: each frame Update clears every
 * raised flag, activates the icon at the matching index and starts a coroutine that hides that
 * icon after showTime seconds.
 */
using UnityEngine;
using System.Collections;

public class achivementIcon : MonoBehaviour
{
	public GameObject[] icons; // the five milestone icons, in order
	public float showTime = 3f;

	// set by santaController when a milestone is passed
	[HideInInspector]
	public bool showAchivement001, showAchivement002, showAchivement003, showAchivement004, showAchivement005;

	void Update ()
	{
		show(ref showAchivement001, 0);
		show(ref showAchivement002, 1);
		show(ref showAchivement003, 2);
		show(ref showAchivement004, 3);
		show(ref showAchivement005, 4);
	}

	void show (ref bool flag, int index)
	{
		if (flag)
		{
			flag = false;
			icons[index].SetActive(true);
			StartCoroutine("hideIcon", icons[index]);
		}
	}

	IEnumerator hideIcon (GameObject icon)
	{
		yield return new WaitForSeconds(showTime);
		icon.SetActive(false);
	}
}
