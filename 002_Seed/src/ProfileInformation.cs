/*
 * Resizes a three-piece background so the main sprite sets the size, and Start applies 350 by 500.
 */
using UnityEngine;

public class ProfileInformation : MonoBehaviour
{
    public UISprite bg_top;
    public UISprite bg_bottom;
    public UISprite bg_main;
    void Start()
    {
        SetSize(350, 500);
    }

    void Update()
    {

    }

    public void SetSize(int width, int height)
    {
        bg_main.width = width;
        bg_main.height = height;

        bg_top.width = width;
        bg_bottom.width = width;
        // The bottom piece is moved down by the full height, so it sits under the main sprite.
        bg_bottom.transform.localPosition = new Vector3(0, -height, 0);
    }
}
