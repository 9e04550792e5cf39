/*
 * Moves this object's particle renderer onto the Player sorting layer at order -1.
 */
using UnityEngine;

public class particleSortingLayerFix : MonoBehaviour
{

    void Start()
    {
        this.particleSystem.renderer.sortingLayerName = "Player";
        this.particleSystem.renderer.sortingOrder = -1;
    }


}
