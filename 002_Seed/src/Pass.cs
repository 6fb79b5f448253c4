/*
 * Builds the views for a stage map screen and its side panels, showing and hiding parts by setting
 * localScale to one or zero. PassMapItem turns one map node into either a stage or a chest. The
 * unlocked, unpassed node registers itself with Pass.Instance as the current item and gets Tag
 * "1", and drags on any node are passed to Pass.Instance. The nested PassUIInfo classes carry data
 * into setters such as PassWin.SetInfo and PassShop.SetItem, which copy the values into labels,
 * sprites and textures.
 */
using System.Collections.Generic;
using UnityEngine;
public class PassMapItem : MonoBehaviour {
	public Transform         passTra;
	public Transform         boxTra;
	public Transform  	     passActiveTra;
	public UISprite          headIconSpr;
	public Transform   		 passPassedTra;
	public Transform   		 boxActiveTra;
	public Transform   		 boxPassedTra;
	public DynamicTexture    boxOpenDy;
	public DynamicTexture    boxCloseDy;
	public Transform         lockTra;
	public NGUIButtonEvent   buttonEvent;
	public DynamicTexture    deadDy;
	/// <summary>
	/// Nodes are reused, so the node's own scale and Tag are reset first: a node hidden or made
	/// clickable by an earlier call is restored before the new state is applied. Passed stages show
	/// the passed marker, unpassed ones with an icon show the head icon, and an empty icon hides
	/// the whole node.
	/// </summary>
	public void SetPass(bool passed,bool lockFlag,string icon=""){
		transform.localScale = Vector3.one;
		passTra.localScale = Vector3.one;
		boxTra.localScale = Vector3.zero;
		buttonEvent.Tag = "0";
		if (passed) {
			passPassedTra.localScale = Vector3.one;
			passActiveTra.localScale = Vector3.zero;
		} else {
			passPassedTra.localScale = Vector3.zero;
			if(!string.IsNullOrEmpty(icon)){
				passActiveTra.localScale = Vector3.one;
				lockTra.localScale = Vector3.zero;
				headIconSpr.spriteName = icon;
				// A locked active stage keeps Tag "0"; only an unlocked one gets "1" and becomes
				// Pass.Instance.curPassItem, so the last such node set wins.
				if(lockFlag){

				}else{
					buttonEvent.Tag = "1";
					Pass.Instance.curPassItem = this;
				}
			}else{
				transform.localScale = Vector3.zero;
			}
		}
	}
	/// <summary>
	/// Chest textures change only when a name is given, so an empty name keeps the texture the node
	/// already had. A locked chest shows the lock, or hides the whole node when hide is true;
	/// passed chests leave the lock untouched.
	/// </summary>
	public void SetBox(bool passed,bool lockFlag,bool hide = false,string openName = "",string closeName = ""){
		transform.localScale = Vector3.one;
		passTra.localScale = Vector3.zero;
		boxTra.localScale = Vector3.one;
		if (!string.IsNullOrEmpty (openName)) {
			boxOpenDy.SetTexture (openName);
		}
		if (!string.IsNullOrEmpty (closeName)) {
			boxCloseDy.SetTexture(closeName);
		}

		buttonEvent.Tag = "0";
		if (passed) {
			boxPassedTra.localScale = Vector3.one;
			boxActiveTra.localScale = Vector3.zero;
		} else {
			boxPassedTra.localScale = Vector3.zero;
			boxActiveTra.localScale = Vector3.one;
			if(lockFlag){
				if(hide){
					transform.localScale = Vector3.zero;
				}else{
					lockTra.localScale = Vector3.one;
				}
			}else{
				lockTra.localScale = Vector3.zero;
				buttonEvent.Tag = "1";
				Pass.Instance.curBoxItem = this;
			}
		}
	}
	/// <summary>
	/// Hands drag deltas that start on this node to Pass.Instance.OnDrag.
	/// </summary>
	private void OnDrag(Vector2 delta){
		Pass.Instance.OnDrag (delta);
	}
}
/// <summary>
/// Data containers read by the view setters in this file; their string fields start empty rather
/// than null.
/// </summary>
public class PassUIInfo{
	public class Soldier{
		public string name = string.Empty;
		public string icon = string.Empty;
		public float hp;
		public float mp;
		public string bg = string.Empty;
		public string level = string.Empty;
	}
	public class MapItem{
		public int id;
		public Vector3 pos = Vector3.zero;
		public bool isActive;
		public bool isPass;
		public bool hide;
		public string headIcon = string.Empty;
		public string openName = string.Empty;
		public string closeName = string.Empty;
	}
	public class PassInfo{
		public Soldier enemyPlayer = new Soldier ();
		public List<Soldier> enemyPet = new List<Soldier>();
		public Soldier minePlayer = new Soldier();
		public List<Soldier> minePet = new List<Soldier> ();
		public string tips = string.Empty;
	}
	public class Item{
		public string bg = string.Empty;
		public string icon = string.Empty;
		public string name = string.Empty;
		public int numb;
		public int itemId;
		public int itemType;
		public int price;
		public bool fragment;
		public bool canBuy;
	}
}
public class PassWin : MonoBehaviour {
	public static PassWin Instance = null;
	public PassInfoSoldier minePlayer;
	public PassInfoSoldier[] minePets = new PassInfoSoldier[4];
	public Transform closeButtonTra;
	/// <summary>
	/// Seconds until the close button appears; Update counts it down and stops once it is at or
	/// below zero.
	/// </summary>
	private float closeButtonCountdown = 2f;
	private void Awake(){
		Instance = this;
		closeButtonTra.localScale = Vector3.zero;
	}
	public void SetInfo(PassUIInfo.Soldier mineP,List<PassUIInfo.Soldier> minePetList){
		minePlayer.SetPlayerInfo (mineP.name, mineP.icon, mineP.level, mineP.hp, mineP.mp);
		// Every pet slot is visited, and slots past the end of minePetList are cleared with false
		// and empty values; for example, two pets fill slots 0 and 1 and clear slots 2 and 3.
		for (int i = 0; i < minePets.Length; i++) {
			if(i< minePetList.Count){
				minePets [i].SetPetInfo (true, minePetList [i].bg, minePetList [i].icon, minePetList [i].level, minePetList [i].hp);
			}else{
				minePets [i].SetPetInfo (false, string.Empty, string.Empty, string.Empty, 0);
			}
		}
	}
	private void Update(){
		if(closeButtonCountdown <= 0){
			return;
		}
		closeButtonCountdown -= Time.deltaTime;
		if(closeButtonCountdown <= 0){
			closeButtonTra.localScale = Vector3.one;
		}
	}
}
public class PassRewardItem : MonoBehaviour {
	public UISprite        bgSpr;
	public DynamicTexture  iconDy;
	public UILabel         numbLab;
	public UILabel         nameLab;
	public Transform       fragmentTra;
	public NGUIButtonEvent buttonEvent;
	public void SetInfo(string bg,string icon,int numb,string name,bool fragment,int itemId,int itemType){
		bgSpr.spriteName = bg;
		iconDy.SetTexture (icon);
		numbLab.text = numb.ToString ();
		nameLab.text = name;
		// fragmentTra may be unassigned, and then the fragment marker is skipped.
		if (fragmentTra != null) {
			if (fragment) {
				fragmentTra.localScale = Vector3.one;
			} else {
				fragmentTra.localScale = Vector3.zero;
			}
		}
		// The Tag joins id and type with a comma; for example, itemId 1001 and itemType 2 give
		// "1001,2".
		buttonEvent.Tag = itemId +","+ itemType;
	}
}
public class PassShop : MonoBehaviour {
	public static PassShop Instance = null;
	public UILabel resLab;
	public UILabel updateTimeLab;
	public Transform updateTipTra;
	public UILabel  updatePriceLab;
	public PassShopItem[] item = new PassShopItem[6];
	private void Awake(){
		Instance = this;
	}
	public void SetUpdateTime(string time){
		updateTimeLab.text = time;
	}
	public void SetRes(int value){
		resLab.text = value.ToString();
	}
	public void ShowUpdateTip(bool isShow,int updatePrice = 0){
		if (isShow) {
			updateTipTra.localScale = Vector3.one;
			updatePriceLab.text = updatePrice.ToString ();
		} else {
			updateTipTra.localScale = Vector3.zero;
		}
	}
	/// <summary>
	/// Each slot is filled from the same index, so itemList needs at least item.Length entries (six
	/// by default).
	/// </summary>
	public void SetItem(List<PassUIInfo.Item> itemList){
		for (int i = 0; i < item.Length; i++) {
			item [i].SetInfo (itemList[i].bg,itemList[i].icon,itemList[i].name,itemList[i].numb,itemList[i].price,itemList[i].fragment,itemList[i].canBuy);
		}
	}
}
public class PassShopItem : MonoBehaviour {
	public UISprite  bgSpr;
	public DynamicTexture iconDy;
	public UILabel   nameLab;
	public UILabel   numbLab;
	public UILabel   priceLab;
	public Transform fragmentTra;
	public Transform canBuyTra;
	public Transform cantBuyTra;
	public void SetInfo(string bg,string icon,string name,int numb,int price,bool fragment,bool canBuy){
		bgSpr.spriteName = bg;
		iconDy.SetTexture (icon);
		nameLab.text = name;
		numbLab.text = numb.ToString ();
		priceLab.text = price.ToString ();
		if (fragment) {
			fragmentTra.localScale = Vector3.one;
		} else {
			fragmentTra.localScale = Vector3.zero;
		}
		if (canBuy) {
			canBuyTra.localScale = Vector3.one;
			cantBuyTra.localScale = Vector3.zero;
		} else {
			canBuyTra.localScale = Vector3.zero;
			cantBuyTra.localScale = Vector3.one;
		}
	}

}
