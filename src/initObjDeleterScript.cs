/*
 * Destroys its listed objects and itself when anything enters its trigger; otherwise it removes
 * only itself after a random delay.
 */
using UnityEngine;

public class initObjDeleterScript : MonoBehaviour
{

    public GameObject[] objectToBeDeleted;
    void OnTriggerEnter2D(Collider2D coll)
    {
        foreach (GameObject obj in objectToBeDeleted)
        {
            Destroy(obj);
        }
        Destroy(gameObject);
    }


    void Start()
    {
        Destroy(gameObject, Random.Range(2,10));
    }
}
