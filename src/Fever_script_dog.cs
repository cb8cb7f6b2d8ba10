/*
 * Runs a "fever" visual sequence on NGUI sprites. FeverTime_Start fades in the fever background
 * and building sprites and tweens the mirror ball, the centre group and two building groups into
 * place. When the centre tween finishes, animationEnd switches on the lights, raises the building
 * characters' depth and starts Dance_Delay. Dance_Delay sets mDance_Frame and launches three
 * loops: gold spawning, the building middles plus lights, and every other character. FeverTime_End
 * clears mFever_Time and mDance_Frame, stops those loops at their next tick and tweens everything
 * back out.
 */
using UnityEngine;
using System.Collections;
public class Fever_script_dog : MonoSingleton<Fever_script_dog> {
	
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
	/// Shared loop condition for Gold_Plus, Dance_Frame and Dance_dog_Frame. Only Dance_Delay sets
	/// it and FeverTime_End clears it. A loop notices the change only when its current wait ends.
	/// </summary>
	bool mDance_Frame = false;
	float mRun_frameIndex = 1f;
	/// <summary>
	/// Frame counters that persist between ticks and across FeverTime_End. FeverTime_Start resets
	/// them so each fever begins at frame 1.
	/// </summary>
	int mDance_frame_Index_middle_1 = 1;
	int mDance_frame_Index_middle_2 = 1;
	int mDance_frame_Index_middle_3 = 1;
	int mDance_frame_Index_long = 1;
	int mDance_frame_Index_girl = 1;
	int mCircle_Lighting_index = 1;
	int mLighting_index = 1;
	
	/// <summary>
	/// Gate checked by animationEnd and after Dance_Delay's wait. It starts true, and FeverTime_End
	/// is the only place that clears it.
	/// </summary>
	bool mFever_Time = true;
	bool mRun_Frame = true;
	
	
	
	// Use this for initialization
	void Start () {
		
		
	}

	
	public void FeverTime_Start(){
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
		// Each fade here is matched in FeverTime_End by the same call with its last two numbers
		// swapped.
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(ob_Fever_bg,0,1.5f,0,1);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(ob_bg, 0, 1.5f, 1f, 0f);
		
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(sp_building_left, 0, 1.5f, 0f, 1f);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(sp_building_right, 0, 1.5f, 0f, 1f);
		MonoSingleton<TweenScript>.Instance.setTweenPosition(sp_mirror_ball, 2, 1f, new Vector3(0, 336, 0));
		// This is the tween whose finish starts the dance, so its handle is kept for attaching the
		// callback below.
		TweenPosition tweenPosition = MonoSingleton<TweenScript>.Instance.setTweenPosition(ob_center,2,2.5f, new Vector3(0, -323.9f, 0));
		
		MonoSingleton<TweenScript>.Instance.setTweenPosition(ob_character_left_building, 1, 1f, new Vector3(-27f, -6f, 0));
		MonoSingleton<TweenScript>.Instance.setTweenPosition(ob_character_right_building, 1, 1f, new Vector3(-27f, -6f, 0));
		
		// animationEnd is named by string here, so that method's name must keep matching this
		// literal.
		EventDelegate eventDelegate = MonoSingleton<TweenScript>.Instance.setEventDelegate(ob_center, gameObject.GetComponent<Fever_script_dog>(), "animationEnd");
		EventDelegate.Add(tweenPosition.onFinished, eventDelegate); 
		
	}
	
	public void FeverTime_End(){
		
		// Clearing the flags before hiding the lights matters: each dance loop checks mDance_Frame
		// on waking, before touching any sprite, so no light is switched back on.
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
		
		// Returns building characters 1 to 3 on each side to depth 2 from the 15 set in
		// animationEnd. A missing child makes FindChild return null and .gameObject throw.
		for(int i=1; i<4; i++){
			GameObject ob_character_building_left = ob_character_left_building.transform.FindChild ("sp_character_"+i).gameObject;
 			GameObject ob_character_building_right = ob_character_right_building.transform.FindChild ("sp_character_"+i).gameObject;
			ob_character_building_left.transform.GetComponent<UISprite>().depth = 2;
			ob_character_building_right.transform.GetComponent<UISprite>().depth = 2; 
		} 
		
		
	}
	
	public void animationEnd(GameObject _gameObject){
		// A centre tween finishing after fever has ended does nothing.
		if(!mFever_Time) return;
		if(_gameObject.name.Contains ("ob_center")){ 
			sp_dance_time.SetActive(true);
			sp_lighting_left.SetActive(true); 
			sp_lighting_right.SetActive(true);
			sp_circle_lighting_left.SetActive(true);
			sp_circle_lighting_right.SetActive(true);
			
			// Depth 15 raises the building characters for the dance. Gold sprites at depth 20
			// still draw above them.
			for(int i=1; i<4; i++){
				GameObject ob_character_building_left = ob_character_left_building.transform.FindChild ("sp_character_"+i).gameObject;
 				GameObject ob_character_building_right = ob_character_right_building.transform.FindChild ("sp_character_"+i).gameObject;
				ob_character_building_left.transform.GetComponent<UISprite>().depth = 15;
				ob_character_building_right.transform.GetComponent<UISprite>().depth = 15; 
			} 
			StartCoroutine(Dance_Delay());
			
			return;		
		}
	}
	
	IEnumerator Dance_Delay(){
		yield return new WaitForSeconds(2.5f);
		// If FeverTime_End ran during the 2.5-second wait, the loops are never started.
		if(!mFever_Time) yield break;
		mDance_Frame = true;
		
		StartCoroutine(Gold_Plus());
		StartCoroutine(Dance_Frame());
		StartCoroutine(Dance_dog_Frame()); 
	}
	
	IEnumerator Gold_Plus(){
		while(mDance_Frame){
			// The level and buff indices are re-read on every spawn and must index valid entries
			// of their arrays.
			int BoxLevel = Prefs.getPrefsInt(Prefs.ITEM_LEVEL +4);
			int Gold_Buff = Prefs.getPrefsInt(Prefs.GOLD_BUFF);  
			// The long cast on the first factor makes the product long. For example, 40 × buff 5 ×
			// 2 = 400, which is shown as "+400".
			long gold = (long)Strings.ITEM_LEVEL_UP[4][BoxLevel] *Strings.GOLD_BUFF[Gold_Buff] *2; 
			GameObject sp_gold = Instantiate(GoldPrefab);
			// Parenting through transform.parent keeps world scale, hence the localScale reset
			// that follows.
			sp_gold.transform.parent = ob_FeverTime.transform;
			sp_gold.transform.localScale = Vector3.one;
			sp_gold.name = "fever_gold";
			sp_gold.transform.GetComponent<UISprite>().depth = 20;
			sp_gold.transform.FindChild("Label_gold").GetComponent<UILabel>().text = "+"+gold;
			// The upper bounds are exclusive, so positions fall in x -339..301 and y -366..-1.
			int randomX = Random.Range(-339, 302);
			int randomY = Random.Range(-366, 0);
			sp_gold.transform.localPosition = new Vector3(randomX, randomY, 0);
			MonoSingleton<TweenScript>.Instance.setTweenPosition(sp_gold, 0,0.6f, new Vector3(-248.35f, 366.82f, 0)); 
			// A 0.05-second wait means roughly 20 gold sprites per second while the dance runs.
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	
	
	IEnumerator Dance_dog_Frame(){
		// Caches the outer building characters (1 and 3 on each side) and all five centre
		// characters. The middle building characters are driven by Dance_Frame.
		GameObject ob_character_building_left_1 = ob_character_left_building.transform.FindChild ("sp_character_"+1).gameObject; 
 		GameObject ob_character_building_left_3 = ob_character_left_building.transform.FindChild ("sp_character_"+3).gameObject;
 		
 		GameObject ob_character_building_right_1 = ob_character_right_building.transform.FindChild ("sp_character_"+1).gameObject; 
 		GameObject ob_character_building_right_3 = ob_character_right_building.transform.FindChild ("sp_character_"+3).gameObject;
 		
 		GameObject ob_character_1 = ob_center.transform.FindChild ("sp_character_"+1).gameObject;
 		GameObject ob_character_2 = ob_center.transform.FindChild ("sp_character_"+2).gameObject;
 		GameObject ob_character_3 = ob_center.transform.FindChild ("sp_character_"+3).gameObject;
 		GameObject ob_character_4 = ob_center.transform.FindChild ("sp_character_"+4).gameObject;
 		GameObject ob_character_5 = ob_center.transform.FindChild ("sp_character_"+5).gameObject; 
		
		while(mDance_Frame){
		
			// Wraps at 9, so suffixes run 1..8. At 0.05 seconds per tick, a full cycle takes 0.4
			// seconds.
			if(mDance_frame_Index_middle_1 ==9)mDance_frame_Index_middle_1=1;
			// The nine characters are split across prefixes DANCE_DOG[0], [1] and [2], but all
			// show the same frame number on each tick.
			ob_character_building_left_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_DOG[2] +mDance_frame_Index_middle_1;
			ob_character_building_right_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_DOG[1] +mDance_frame_Index_middle_1;
			ob_character_building_left_3.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_DOG[1] +mDance_frame_Index_middle_1;
			ob_character_building_right_3.transform.GetComponent<UISprite>().spriteName= ImgDatas.CHARACTER_DANCE_DOG[0] +mDance_frame_Index_middle_1; 
			ob_character_1.transform.GetComponent<UISprite>().spriteName= ImgDatas.CHARACTER_DANCE_DOG[0] +mDance_frame_Index_middle_1; 
			ob_character_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_DOG[2] +mDance_frame_Index_middle_1; 
			ob_character_3.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_DOG[1] +mDance_frame_Index_middle_1; 
			ob_character_4.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_DOG[2] +mDance_frame_Index_middle_1; 
			ob_character_5.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE_DOG[0] +mDance_frame_Index_middle_1; 
			mDance_frame_Index_middle_1++;
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	IEnumerator Dance_Frame(){
		
		// Only the two middle building characters are animated here, each with its own counter and
		// prefix.
		GameObject ob_character_building_left_2 = ob_character_left_building.transform.FindChild ("sp_character_"+2).gameObject;
 		GameObject ob_character_building_right_2 = ob_character_right_building.transform.FindChild ("sp_character_"+2).gameObject;
  		
		
		while(mDance_Frame){
			// The left middle character cycles 1..3.
			if(mDance_frame_Index_middle_2 ==4)mDance_frame_Index_middle_2=1;
			ob_character_building_left_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[0][1] +mDance_frame_Index_middle_2;
			 
			mDance_frame_Index_middle_2++;
			
			// The right middle character cycles 1..4. Because the two sides have 3- and 4-frame
			// cycles, they line up again every 12 ticks, which is 1.2 seconds.
			if(mDance_frame_Index_girl ==5)mDance_frame_Index_girl = 1; 
			ob_character_building_right_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[2][0]+mDance_frame_Index_girl;
 			mDance_frame_Index_girl++;

			
			// The circle light suffix steps 1, 2, 3 and then repeats.
			if(mCircle_Lighting_index ==4)mCircle_Lighting_index=1;
			
			sp_circle_lighting_left.transform.GetComponent<UISprite>().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;
			sp_circle_lighting_right.transform.GetComponent<UISprite>().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;
			mCircle_Lighting_index++;
			 
			
			// Alternates 1 and 2. On 1, the left beam is on with building light suffix 2. On 2,
			// the right beam is on with suffix 3.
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
			
			// At 0.1 seconds per tick, the beams swap sides ten times a second.
			yield return new WaitForSeconds(0.1f);
		}
	}
	
}
