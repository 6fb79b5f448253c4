/*
 * Plays the reveal animation for opened treasure rewards. CreateItems clones a hidden template
 * card once per reward, and Play starts only the first card tweening into place. When a card's
 * tween finishes, OpenTreasureEffectItem routes it back to OnMoveComplete, which shows the card's
 * title and effect and then starts the next card, so a batch is revealed strictly one card after
 * another. A single card flies to endPos and fills titleLab. A batch lands on the Poses slots and
 * fills itemsLab. The confirm button, with oneBtn or tenBtn, appears only after the final card
 * lands.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class OpenTreasureEffect : MonoBehaviour {

	public GameObject endPos; 
	public GameObject[] Poses;

	public UILabel[] itemsLab;

	public GameObject CopyItem;
	// 普通title描述
	public UILabel titleLab;
	public string congratulation = string.Empty;

	public GameObject confirmBtn;
	public GameObject oneBtn;
	public GameObject tenBtn;

	public GameObject effectObj;

	// 一抽音效
	public delegate void PlayOneMusic();
	public PlayOneMusic playOneMusic;
	// 十抽音效
	public delegate void PlayTenMusic();
	public PlayTenMusic playTenMusic;

	public List<OpenTreasureEffectItem> EffectItemsList = new List<OpenTreasureEffectItem>();

	/// <summary>
	/// Assigned in Awake, so a later instance replaces an earlier one as the target of the cards'
	/// completion callbacks.
	/// </summary>
	public static OpenTreasureEffect Instance = null;

	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 创建宝箱
	/// </summary>
	public void CreateItems(int count) {
		// 清理已有物品 场景管理器销毁场景时会把该脚本一并销毁
		ClearItems();

		// Each clone keeps the template's parent and starts at zero scale at the local origin, so
		// it stays invisible until Play scales it to one. ItemID and the button Tag both equal the
		// loop index, which OnMoveComplete later uses to pick the matching Poses and itemsLab
		// slot.
		for(int i = 0; i < count; ++i) {
			GameObject effectItem = Instantiate(CopyItem) as GameObject;

			effectItem.transform.parent = CopyItem.transform.parent;
			effectItem.transform.localScale = Vector3.zero;
			effectItem.transform.localPosition = Vector3.zero;
			
			OpenTreasureEffectItem item = effectItem.GetComponent<OpenTreasureEffectItem>();
			item.ItemID = i;
			item.GetComponent<NGUIButtonEvent>().Tag = i.ToString();
			
			item.name = "item_" + i.ToString();
			
			EffectItemsList.Add(item);
		}
		// The template is shrunk to zero so only the clones show; it is kept, not destroyed, so
		// the next call can copy it again.
		CopyItem.transform.localScale = Vector3.zero;
	}

	void OnDestroy()
	{
		ClearItems();
	}

	/// <summary>
	/// 清理动画
	/// </summary>
	void ClearItems() {
		// Buttons are hidden by zero scale rather than deactivation, and OnMoveComplete brings
		// them back at scale one.
		tenBtn.transform.localScale = Vector3.zero;
		confirmBtn.transform.localScale = Vector3.zero;
		oneBtn.transform.localScale = Vector3.zero;
		
		for( int i = 0; i < EffectItemsList.Count; ++i) {
			// DestroyImmediate removes old cards at once rather than at the end of the frame, so
			// they never sit under the same parent as the fresh clones that CreateItems makes
			// right after.
			DestroyImmediate(EffectItemsList[i].gameObject);
		}

		EffectItemsList.Clear();
		for(int i = 0; i < itemsLab.Length; ++i) {
			itemsLab[i].text = string.Empty;
		}
		titleLab.text = string.Empty;
	} 
	
	/// <summary>
	/// 播放动画
	/// </summary>
	public void Play() {
		// A count of zero does nothing here: no tween starts and no button ever appears.
		if(EffectItemsList.Count == 1) {
			// Only the single-card case enlarges the effect background to 500 by 500 and moves in
			// world space to endPos over 0.75 s; batches use local Poses slots in 0.2 s steps.
			EffectItemsList[0].effectBg.width = 500;
			EffectItemsList[0].effectBg.height = 500;
			iTween.MoveTo(EffectItemsList[0].gameObject, iTween.Hash(
				"position", endPos.transform.position, 
				"islocal", false,
				"time", 0.75f,
				"easetype", iTween.EaseType.easeOutQuad,
				"oncomplete", "OnMoveComplete"
				));

			iTween.ScaleTo(EffectItemsList[0].gameObject, iTween.Hash(
				"scale", Vector3.one,
				"islocal", false,
				"time", 0.75f,
				"easetype", iTween.EaseType.linear
				));

			if( playOneMusic != null) {
				playOneMusic();
			}
		}
		else if(EffectItemsList.Count > 1 ) {
			// Only card 0 is tweened here, and its completion starts card 1, and so on. For ten
			// cards the chain runs ten 0.2 s steps, about two seconds, and playTenMusic fires once
			// per card.
			iTween.MoveTo(EffectItemsList[0].gameObject, iTween.Hash(
				"position", Poses[0].transform.localPosition, 
				"islocal", true,
				"time", 0.2f,
				"easetype", iTween.EaseType.linear,
				"oncomplete", "OnMoveComplete"
				));

			iTween.ScaleTo(EffectItemsList[0].gameObject, iTween.Hash(
				"scale", Vector3.one,
				"islocal", true,
				"time", 0.2f,
				"easetype", iTween.EaseType.linear
				));


			if( playTenMusic != null) {
				playTenMusic();
			}
		}
	}

	/// <summary>
	/// 移动完成
	/// </summary>
	public void OnMoveComplete(int index)
	{
		// index is the card's ItemID, so it must be below EffectItemsList.Count; in a batch it
		// must also be a valid index into Poses and itemsLab.
		if(EffectItemsList[index].needEffectBg) {
			EffectItemsList[index].effectBg.enabled = true;			
			EffectItemsList[index].effectPs.Play();
			iTween.ShakeScale(EffectItemsList[index].gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.2f);
		}
		

		if(EffectItemsList.Count == 1) {
			if(EffectItemsList[index].needEffectBg) {
				// The congratulation prefix is added only for a single card that needs the effect
				// background.
				titleLab.text = congratulation + EffectItemsList[index].Title;
			}
			else {
				titleLab.text = EffectItemsList[index].Title;
			}

			confirmBtn.transform.localScale = Vector3.one;
			oneBtn.transform.localScale = Vector3.one;
			
		}
		else {			
			itemsLab[index].text = EffectItemsList[index].Title;

			// Only the last card of a batch reveals the confirm and ten buttons, for example index
			// 9 of 10 cards.
			if(index + 1 == EffectItemsList.Count)
			{
				confirmBtn.transform.localScale = Vector3.one;
				tenBtn.transform.localScale = Vector3.one;
			}
		}

		// The rotation is zeroed and RotateInCircle is disabled so the landed card stops spinning;
		// each card needs that component here.
		EffectItemsList[index].transform.localEulerAngles = Vector3.zero;
		RotateInCircle tween = EffectItemsList[index].transform.GetComponent<RotateInCircle>();
		tween.enabled = false;
		
		// Chains the next card with the same 0.2 s local move and scale, naming this method again
		// as its completion target.
		if(index + 1 < EffectItemsList.Count) {

			iTween.MoveTo(EffectItemsList[index + 1].gameObject, iTween.Hash(
				"position", Poses[index + 1].transform.localPosition, 
				"islocal", true,
				"time", 0.2f,
				"easetype", iTween.EaseType.linear,
				"oncomplete", "OnMoveComplete"
				));

			iTween.ScaleTo(EffectItemsList[index + 1].gameObject, iTween.Hash(
				"scale", Vector3.one,
				"islocal", true,
				"time", 0.2f,
				"easetype", iTween.EaseType.linear
				));

			if( playTenMusic != null) {
				playTenMusic();
			}
		}
		
	}
	
}
