using UnityEngine;

/// <summary>
/// A 3D model or effect shown inside the UI. For a few frames after UpCount is reset to 0 (after
/// the model is placed or its list is moved) it puts its renderers in the render queue just above
/// spriteDraw, or at the base UI queue when there is no sprite.
/// </summary>
public class GUIModel : MonoBehaviour
{
    public int UpCount = 0;
    public UISprite spriteDraw;

    private const int UpFrames = 3;
    private const int BaseRenderQueue = 3000;

    void Update()
    {
        if (UpCount >= UpFrames)
        {
            return;
        }
        UpCount++;
        int queue = BaseRenderQueue;
        if (spriteDraw != null)
        {
            queue += spriteDraw.depth + 1;
        }
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].material.renderQueue = queue;
        }
    }
}
