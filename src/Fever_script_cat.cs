/*
 * Runs a "fever" visual sequence on NGUI sprites. FeverTime_Start swaps the normal background for
 * the fever background and tweens the mirror ball, the centre group and two building groups into
 * place. FeverTime_End reverses those tweens and hides the lighting. When the centre group's
 * position tween finishes, animationEnd shows the lights, raises the building characters' draw
 * depth and starts Dance_Delay. After 2.5 seconds, Dance_Delay sets mDance_Frame and launches
 * three loops that run until FeverTime_End clears it: one spawns gold sprites, one cycles the
 * building characters, centre characters and lights, and one cycles the centre's second character.
 */
using UnityEngine;
using System.Collections;
public class Fever_script_cat : MonoSingleton<Fever_script_cat> {
	
	public GameObject ob_FeverTime;
	
	public GameObject GoldPrefab;
	public GameObject ob_bg;
	public GameObject ob_Fever_bg;
	public GameObject ob_Sun;
	
	public GameObject ob_center;
	public GameObject ob_character_left_building;
	public GameObject ob_character_right_building;
	
	public GameObject sp_dance_time;
	
	public GameObject sp_mirror_ball;
	public GameObject sp_lighting_left;
	public GameObject sp_lighting_right;
	public GameObject sp_circle_lighting_left;
	public GameObject sp_circle_lighting_right;
	public GameObject sp_building_left;
	public GameObject sp_building_right;
	public GameObject sp_building_light_left;
	public GameObject sp_building_light_right;
	
	float mSun_rote = 0f;
	/// <summary>
	/// Loop condition shared by Gold_Plus, Dance_Frame and Dance_Cat_Frame. Only Dance_Delay sets
	/// it and FeverTime_End clears it. Each loop sees the change only when its current wait ends.
	/// </summary>
	bool mDance_Frame = false;
	float mRun_frameIndex = 1f;
	/// <summary>
	/// Frame counters keep their values across waits and across FeverTime_End. Only FeverTime_Start
	/// puts them back to 1. Each loop resets its counter to 1 when it reaches its wrap value,
	/// before using it, so the counter is always a sprite suffix from 1 to wrap minus 1.
	/// </summary>
	int mDance_frame_Index_middle_1 = 1;
	int mDance_frame_Index_middle_2 = 1;
	int mDance_frame_Index_middle_3 = 1;
	int mDance_frame_Index_long = 1;
	int mDance_frame_Index_girl = 1;
	int mCircle_Lighting_index = 1;
	int mLighting_index = 1;
	
	/// <summary>
	/// Gate read by animationEnd and Dance_Delay. It starts true, and FeverTime_End is the only
	/// place that clears it.
	/// </summary>
	bool mFever_Time = true;
	bool mRun_Frame = true;
	
	
	
	// Use this for initialization
	void Start () {
		
		
	}

	
	public void FeverTime_Start(){
		// Set before the tweens are started, so the finish callback registered at the end of this
		// method sees fever as active.
		mFever_Time = true;
		
		mDance_frame_Index_middle_1 = 1;
		mDance_frame_Index_middle_2 = 1;
		mDance_frame_Index_middle_3 = 1;
		mDance_frame_Index_long = 1;
		mDance_frame_Index_girl = 1; 
		
		mCircle_Lighting_index = 1;
		mLighting_index = 1;
		
		ob_bg.SetActive(false);
		MonoSingleton<TweenScript>.Instance.setTweenRotation(ob_Sun, 0,2,true);
		ob_Fever_bg.SetActive(true); 
		sp_building_left.SetActive(true); 
		sp_building_right.SetActive(true);
		// Each alpha tween here has a counterpart in FeverTime_End that passes the last two
		// numbers swapped (0,1 here, 1,0 there).
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(ob_Fever_bg,0,1.5f,0,1);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(ob_bg, 0, 1.5f, 1f, 0f);
		
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(sp_building_left, 0, 1.5f, 0f, 1f);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(sp_building_right, 0, 1.5f, 0f, 1f);
		MonoSingleton<TweenScript>.Instance.setTweenPosition(sp_mirror_ball, 2, 1f, new Vector3(0, 336, 0));
		// Only the centre group's tween handle is kept, because its finish is what drives the rest
		// of the sequence through animationEnd.
		TweenPosition tweenPosition = MonoSingleton<TweenScript>.Instance.setTweenPosition(ob_center,1,3.5f, new Vector3(0, -319, 0));
		
		MonoSingleton<TweenScript>.Instance.setTweenPosition(ob_character_left_building, 1, 1f, new Vector3(-27f, -2f, 0));
		MonoSingleton<TweenScript>.Instance.setTweenPosition(ob_character_right_building, 1, 1f, new Vector3(-27f, -3f, 0));
		
		// The callback is named by the string "animationEnd", so the method's name must stay in
		// step with this literal.
		EventDelegate eventDelegate = MonoSingleton<TweenScript>.Instance.setEventDelegate(ob_center, gameObject.GetComponent<Fever_script_cat>(), "animationEnd");
		EventDelegate.Add(tweenPosition.onFinished, eventDelegate); 
		
	}
	
	public void FeverTime_End(){
		
		// Clearing both flags first means a running dance loop exits at its next wake-up, before
		// it can switch a light back on. It also makes a pending animationEnd or Dance_Delay
		// return early.
		mFever_Time = false;
		mDance_Frame = false;
		mRun_Frame = true;
		
		ob_bg.SetActive(true);
		sp_dance_time.SetActive(false);
		sp_lighting_left.SetActive(false); 
		sp_lighting_right.SetActive(false);
		sp_circle_lighting_left.SetActive(false);
		sp_circle_lighting_right.SetActive(false);
		MonoSingleton<TweenScript>.Instance.setTweenRotation(ob_Sun, 0,2,false);  
		
		
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(ob_Fever_bg,0,1.5f, 1,0); 
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(ob_bg, 0, 1.5f, 0f, 1f);
		
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(sp_building_left, 0, 1.5f, 1f, 0f);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(sp_building_right, 0, 1.5f, 1f, 0f);
		MonoSingleton<TweenScript>.Instance.setTweenPosition(sp_mirror_ball, 0 , 1f, new Vector3(0, 521, 0));
		MonoSingleton<TweenScript>.Instance.setTweenPosition(ob_center,0,1f, new Vector3(0, -580, 0)); 
		
		MonoSingleton<TweenScript>.Instance.setTweenPosition(ob_character_left_building, 0, 1f, new Vector3(-27f, -124f, 0));
		MonoSingleton<TweenScript>.Instance.setTweenPosition(ob_character_right_building, 0, 1f, new Vector3(-27f, -153f, 0));
		
		// Restores depth 2 on building characters 1 to 3 on each side, undoing the depth 15 set in
		// animationEnd. Children named sp_character_1 to sp_character_3 must exist; otherwise
		// FindChild returns null and .gameObject throws.
		for(int i=1; i<4; i++){
			GameObject ob_character_building_left = ob_character_left_building.transform.FindChild ("sp_character_"+i).gameObject;
 			GameObject ob_character_building_right = ob_character_right_building.transform.FindChild ("sp_character_"+i).gameObject;
			ob_character_building_left.transform.GetComponent<UISprite>().depth = 2;
			ob_character_building_right.transform.GetComponent<UISprite>().depth = 2; 
		} 
		
		
	}
	
	public void animationEnd(GameObject _gameObject){
		// A centre tween that finishes after FeverTime_End is ignored, so the lights stay off once
		// fever has ended.
		if(!mFever_Time) return;
		// Only the centre group's finish starts the dance. Any other object falls through with no
		// effect.
		if(_gameObject.name.Contains ("ob_center")){ 
			sp_dance_time.SetActive(true);
			sp_lighting_left.SetActive(true); 
			sp_lighting_right.SetActive(true);
			sp_circle_lighting_left.SetActive(true);
			sp_circle_lighting_right.SetActive(true);
			
			for(int i=1; i<4; i++){
				GameObject ob_character_building_left = ob_character_left_building.transform.FindChild ("sp_character_"+i).gameObject;
 				GameObject ob_character_building_right = ob_character_right_building.transform.FindChild ("sp_character_"+i).gameObject;
				// Depth 15 lifts the building characters above lower-depth sprites during the
				// dance. Gold sprites use 20, so they still draw on top of these.
				ob_character_building_left.transform.GetComponent<UISprite>().depth = 15;
				ob_character_building_right.transform.GetComponent<UISprite>().depth = 15; 
			} 
			// Coroutines started here are not stopped by FeverTime_End directly; Dance_Delay checks
			// mFever_Time when its wait ends, so a FeverTime_Start before the 2.5 second delay runs
			// out can still lead to the dance starting.
			StartCoroutine(Dance_Delay());
			
			return;		
		}
	}
	
	IEnumerator Dance_Delay(){
		// Gives the centre group and lights 2.5 seconds on screen before any animation loop
		// begins.
		yield return new WaitForSeconds(2.5f);
		if(!mFever_Time) yield break;
		mDance_Frame = true;
		
		// All three loops test the same mDance_Frame, so they stop together after FeverTime_End,
		// each at its own next tick.
		StartCoroutine(Gold_Plus());
		StartCoroutine(Dance_Frame());
		StartCoroutine(Dance_Cat_Frame());
	}
	
	IEnumerator Gold_Plus(){
		while(mDance_Frame){
			// Both levels are read from prefs on every spawn, so a change made during fever shows
			// on the next gold sprite. Each stored value must be a valid index into its array.
			int BoxLevel = Prefs.getPrefsInt(Prefs.ITEM_LEVEL +4);
			int Gold_Buff = Prefs.getPrefsInt(Prefs.GOLD_BUFF);  
			// Casting the first factor to long makes the whole product long. For example, a table
			// value of 150 with buff 3 gives 150 × 3 × 2 = 900, shown as "+900".
			long gold = (long)Strings.ITEM_LEVEL_UP[4][BoxLevel] *Strings.GOLD_BUFF[Gold_Buff] *2; 
			GameObject sp_gold = Instantiate(GoldPrefab);
			// Assigning transform.parent keeps the world scale, so localScale is reset afterwards
			// to show the prefab at its own size under ob_FeverTime.
			sp_gold.transform.parent = ob_FeverTime.transform;
			sp_gold.transform.localScale = Vector3.one; 
			sp_gold.name = "fever_gold"; 
			sp_gold.transform.GetComponent<UISprite>().depth = 20;
			sp_gold.transform.FindChild("Label_gold").GetComponent<UILabel>().text = "+"+gold;
			// Integer Random.Range excludes its upper bound, so x falls in -339..301 and y in
			// -366..-1.
			int randomX = Random.Range(-339, 302);
			int randomY = Random.Range(-366, 0);
			sp_gold.transform.localPosition = new Vector3(randomX, randomY, 0);
			// Each gold sprite moves from its random spot toward the fixed point (-248.35,
			// 366.82). With the 0.05-second wait, about 20 are spawned per second.
			MonoSingleton<TweenScript>.Instance.setTweenPosition(sp_gold, 0,0.6f, new Vector3(-248.35f, 366.82f, 0)); 
			yield return new WaitForSeconds(0.05f);
		}
	}  
	
	IEnumerator Dance_Cat_Frame(){
		// Looked up once, before the loop. This coroutine sets only the centre's second character,
		// on its own frame cycle.
		GameObject ob_character_2 = ob_center.transform.FindChild ("sp_character_2").gameObject; 
 		while(mDance_Frame){
			
			// Suffixes run 1..8. After frame 8 the counter reads 9, and the next tick resets it to
			// 1. At 0.06 seconds per tick, one cycle takes 0.48 seconds.
			if(mDance_frame_Index_girl ==9)mDance_frame_Index_girl=1; 
			ob_character_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[1]+mDance_frame_Index_girl;
			mDance_frame_Index_girl++;
			
			yield return new WaitForSeconds(0.06f);
		}
	}
	
	IEnumerator Dance_Frame(){
		// Sprites are looked up once before the loop rather than every tick. The centre's second
		// character's sprite name is set by Dance_Cat_Frame, not by this loop.
		GameObject ob_character_building_left_1 = ob_character_left_building.transform.FindChild ("sp_character_"+1).gameObject;
 		GameObject ob_character_building_left_2 = ob_character_left_building.transform.FindChild ("sp_character_"+2).gameObject;
 		GameObject ob_character_building_left_3 = ob_character_left_building.transform.FindChild ("sp_character_"+3).gameObject;
 		GameObject ob_character_building_right_1 = ob_character_right_building.transform.FindChild ("sp_character_"+1).gameObject;
 		GameObject ob_character_building_right_2 = ob_character_right_building.transform.FindChild ("sp_character_"+2).gameObject;
 		GameObject ob_character_building_right_3 = ob_character_right_building.transform.FindChild ("sp_character_"+3).gameObject;
 		GameObject ob_character_1 = ob_center.transform.FindChild ("sp_character_"+1).gameObject;
 		GameObject ob_character_2 = ob_center.transform.FindChild ("sp_character_"+2).gameObject;
 		GameObject ob_character_3 = ob_center.transform.FindChild ("sp_character_"+3).gameObject;
 		GameObject ob_character_4 = ob_center.transform.FindChild ("sp_character_"+4).gameObject;
 		GameObject ob_character_5 = ob_center.transform.FindChild ("sp_character_"+5).gameObject; 
		
		while(mDance_Frame){
		
			// Wraps at 5, so the six building characters share frames 1..4 and always show the
			// same frame.
			if(mDance_frame_Index_middle_1 ==5)mDance_frame_Index_middle_1=1;
			ob_character_building_left_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[5] +mDance_frame_Index_middle_1;
			ob_character_building_left_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[5] +mDance_frame_Index_middle_1;
			ob_character_building_left_3.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[5] +mDance_frame_Index_middle_1;
			ob_character_building_right_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[5] +mDance_frame_Index_middle_1;
			ob_character_building_right_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[5] +mDance_frame_Index_middle_1;
			ob_character_building_right_3.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[5] +mDance_frame_Index_middle_1; 
			mDance_frame_Index_middle_1++;
		
			if(mDance_frame_Index_middle_2 ==5)mDance_frame_Index_middle_2=1;
			// Centre characters 1, 3, 4 and 5 take different prefixes from CHARACTER_DANCE_CAT but
			// step through the same 1..4 counter.
			ob_character_3.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[0]+mDance_frame_Index_middle_2;
			ob_character_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[3] +mDance_frame_Index_middle_2;
			ob_character_4.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[2] +mDance_frame_Index_middle_2;
			ob_character_5.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_CAT[4] +mDance_frame_Index_middle_2; 
		

			
			mDance_frame_Index_middle_2++; 
			
			// The circle lights cycle through suffixes 1, 2, 3 and then repeat.
			if(mCircle_Lighting_index ==4)mCircle_Lighting_index=1;
			
			sp_circle_lighting_left.transform.GetComponent<UISprite>().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;
			sp_circle_lighting_right.transform.GetComponent<UISprite>().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;
			mCircle_Lighting_index++;
			 
			
			// Alternates 1 and 2. On 1, the left beam shows and the building lights use suffix 2.
			// On 2, the right beam shows and the suffix is 3.
			if(mLighting_index ==3)mLighting_index=1;
			if(mLighting_index ==1){
				sp_lighting_left.SetActive(true); 
				sp_lighting_right.SetActive(false);
			}else{
				sp_lighting_left.SetActive(false); 
				sp_lighting_right.SetActive(true);
			}
			sp_building_light_left.transform.GetComponent<UISprite>().spriteName = ImgDatas.BUILDING_LIGHTING_IMG + (mLighting_index+1);
			sp_building_light_right.transform.GetComponent<UISprite>().spriteName = ImgDatas.BUILDING_LIGHTING_IMG + (mLighting_index+1);
			
			mLighting_index++;
			
			// At 0.08 seconds per tick, a 4-frame dance cycle takes 0.32 seconds and the beams
			// swap sides 12.5 times per second.
			yield return new WaitForSeconds(0.08f);
		}
	}
	
}
