/*
 * Exposes itself as PetBagShow.Instance, holding a model and a button transform.
 */
using UnityEngine;

public class PetBagShow :MonoBehaviour
{
	public static PetBagShow Instance=null;
	public GUIModel model;
	public Transform btnTrans;
	void Awake()
	{
		Instance=this;
	}
	void Start ()
	{
		
	}
	
	
	void Update()
	{
		
		
	}
}
