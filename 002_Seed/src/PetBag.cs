/*
 * Exposes itself as PetBag.Instance so petBagTypes can be reached.
 */
using UnityEngine;
public class PetBag : MonoBehaviour
{
	public static PetBag Instance=null;
	public PetBagTypes petBagTypes;
	void Awake()
	{
		Instance=this;
	}
	void Start ()
	{
		
	}
	
	void Update ()
		{
		}
	}
