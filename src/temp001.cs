/*
 * Takes health from santa once for each house passed without a gift, through
 * santaController.houseMissedHealthLoss.
 */
using UnityEngine;

public class temp001 : MonoBehaviour
{
	public santaController _santaController;
	/// <summary>
	/// Blocks repeat charges while a house stays in the trigger; it is cleared when any object
	/// named house leaves.
	/// </summary>
	private bool triggered;

	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.name == "house" && !triggered)
		{
			if(!col.collider2D.GetComponent<houseScript>().alreadyGifted)
				_santaController.houseMissedHealthLoss();
			triggered = true;
		}
	}

	void OnTriggerExit2D (Collider2D col)
	{
		if(col.gameObject.name == "house")
		{
			triggered = false;
		}
	}
}
