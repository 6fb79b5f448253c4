/*
 * Writes renderQueue into the renderer's shared material, so every object using that material is
 * affected. It does so every frame, or only once during play when runOnlyOnce is set.
 */
using UnityEngine;

public class SZUIRenderQueue : MonoBehaviour {
	public bool runOnlyOnce = false;
	public int renderQueue = 3000;
	
	void Start()
	{
		this.Update();
	}
	
	void Update()
	{
		if (this.renderer != null) 
		{	
			if (this.renderer.sharedMaterial != null) 
			{
                Debug.Log("-------->");
				this.renderer.sharedMaterial.renderQueue = this.renderQueue;
			}
		}
		
		if(runOnlyOnce && Application.isPlaying)
		{
			this.enabled = false;
		}
	}
}
