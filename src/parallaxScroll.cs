/*
 * Scrolls three layered textures horizontally from a shared offset, each at its own rate to
 * suggest depth.
 */
using UnityEngine;

public class parallaxScroll : MonoBehaviour
{

    public Renderer background;
    public Renderer foreground;
    public Renderer foreforeground;
    public Renderer backDrop;
    public float backgroundSpeed = 0.02f;
    public float foregroundSpeed = 0.03f;
    public float foreforegroundSpeed = 0.04f;
    public float backDropSpeed;
    public float offset;
    // Update is called once per frame
    void Update()
    {

        // Offset is multiplied per layer, so with the default speeds an offset of 100 gives
        // texture offsets of 2, 3 and 4, with each later-listed layer moving faster.
        float bgOffset = offset * backgroundSpeed;
        float fgOffset = offset * foregroundSpeed;
        float ffgOffset = offset * foreforegroundSpeed;

        background.material.mainTextureOffset = new Vector2(bgOffset, 0f);
        foreground.material.mainTextureOffset = new Vector2(fgOffset, 0f);
        foreforeground.material.mainTextureOffset = new Vector2(ffgOffset, 0f);

        
    }

    
}
