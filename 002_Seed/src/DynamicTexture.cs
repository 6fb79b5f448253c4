/*
 * Shows a texture through an NGUI UITexture component that it adds to its own object. The texture
 * is either loaded by name from the game's resource manager or handed in from outside. Each Load
 * first calls Remove, which returns a name-loaded texture to the resource manager and destroys the
 * widget; OnDestroy calls Remove as well. After a successful load, Update moves the object 0.1
 * forward in local Z for one frame and back on the next.
 */
using UnityEngine;

public class DynamicTexture : MonoBehaviour {

	public int Depth;
	public int width;
	public int height;
	public bool FixPosition;
	public string TextureName = string.Empty;
	public Color mColor = Color.white;
	public Pivot mPivot = Pivot.Center;
	
	public bool isRefresh;
	/// <summary>
	/// The sign is a two-frame switch. Refresh adds +0.1 and flips it to -0.1, and Update treats a
	/// negative value as the cue to move back and flip it to +0.1 again.
	/// </summary>
	private float refreshValue = 0.1f;
	
    private UITexture uitexture;
	private Texture tex;
	private bool texFromRes;
    private Texture mOutTexture;
	private Vector3 originPosition;
	private UIPanel uiPanel;

    void Awake()
    {		
		// Captured before the first Load so that FixPosition can restore the position the object
		// had at Awake.
		originPosition = transform.localPosition;
		Load();
    }

	void Update ()
	{
		if (isRefresh) 
		{
			isRefresh = false;
			Refresh();
		}
		else 
		{
			if (refreshValue < 0)
			{
				//back to soruce position
				transform.localPosition += new Vector3(0, 0, refreshValue);
				refreshValue *= -1;
			}
		}
	}
	
	public void Load()
	{
		// Without a game instance there is no resource manager, so nothing is removed or loaded;
		// Awake then leaves the object without a texture.
		if (Seed.App.game == null)
			return;
		
		// Clears the previous texture and widget first, so repeated loads neither leak textures
		// nor add a second UITexture.
		Remove();

        if (!string.IsNullOrEmpty(TextureName) || null != mOutTexture)
		{
            // A non-empty TextureName takes precedence over mOutTexture. The SetTexture overloads
            // each clear the other source so only one is set.
            if (!string.IsNullOrEmpty(TextureName)) {
                tex = Seed.App.game.resMgr.Instantiate(TextureName + ".png", false) as Texture;
                // Marks the texture as owned by the resource manager, so Remove hands it back with
                // Destory rather than just dropping it.
                texFromRes = true;
            }
            else
            {
                tex = mOutTexture;
                texFromRes = false;
            }

			if (tex != null)
	        {
	            if (uitexture  == null)
	            {
	                uitexture = gameObject.AddComponent<UITexture>();
	            }
	            uitexture.mainTexture = tex;
				uitexture.depth = Depth;

	            uitexture.color = mColor;
	            uitexture.rawPivot = (UIWidget.Pivot)mPivot;

	            // The native size is used only when both are 0. Otherwise both values are applied
	            // as they are.
	            if (width == 0 && height == 0)
	            {
	                uitexture.MakePixelPerfect();
	            }
	            else
	            {
	                uitexture.width = width;
	                uitexture.height = height;
	            }

				if (FixPosition)
				{
					transform.localPosition = originPosition;
				}

				// Schedules the one-frame Z push in the next Update.
				isRefresh = true;
	        }
		}
	}
	
	public void Remove()
	{
		if (tex != null)
		{
			// An external texture is only released from this component, never passed to the
			// resource manager.
			if (texFromRes)
				Seed.App.game.resMgr.Destory(tex, false, false);
			tex = null;
			texFromRes = false;
		}
		
		if (null != uitexture)
		{
			Destroy(uitexture);
			uitexture = null;
		}
	}
	
	public void SetTexture(string texName)
	{
        // If the name is unchanged there is no reload, so setting the same name twice costs
        // nothing.
        if (TextureName == texName) return;
        mOutTexture = null;
		TextureName = texName;
		Load();
	}
    //设置外部来的Texture
    public void SetTexture(Texture t)
    {
        // TextureName is cleared so that Load takes the external-texture branch.
        mOutTexture = t;
        TextureName = null;
        Load();
    }
	
	private void Refresh()
	{
		//先将Z位置往前挪
		transform.localPosition += new Vector3(0, 0, refreshValue);
		refreshValue *= -1;
	}
	
	void OnDestroy()
	{
		Remove();
	}
	

	public enum Pivot
	{
	    TopLeft,
	    Top,
	    TopRight,
	    Left,
	    Center,
	    Right,
	    BottomLeft,
	    Bottom,
	    BottomRight,
	}
}
