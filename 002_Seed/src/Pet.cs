/*
 * Holds references to the pet screen's sub-panels and its coin and diamond labels, and exposes
 * itself as Pet.Instance. Coinlabel and Diamondlabel are write-only and only set the label text.
 */
using UnityEngine;
public class Pet : MonoBehaviour
{
	public static Pet Instance=null;
	public PetItemsControl petItemsControl;
	public PetFightItemsControl petFightItemsControl;
	public PetOwnSkillItemsControl petOwnSkillItemsControl;
	public PetInfo petInfo;
	public PetCultureControl petCultureControl;
	public PetEquipItemsControl petEquipItemsControl;
	public PetEvolution petEvolution;
	public Transform Model;
	public PetDestiny destiny;
	public PetSacrograph sacrograph;
	public UILabel coinlabel;
	public UILabel diamondlabel;
	
	public string Coinlabel
	{
		set{
			coinlabel.text = value;
		}
	}
	public string Diamondlabel
	{
		set{
			diamondlabel.text = value;
		}
	}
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
