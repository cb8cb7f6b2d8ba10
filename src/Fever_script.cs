/*
 * Runs a fever sequence on a UI scene. FeverTime_Start swaps the normal background for the fever
 * one with alpha tweens, slides the characters, buildings and mirror ball in, and starts a
 * running-frame loop. When the left character's tween finishes, animationEnd stops that loop and
 * shows the first dance frames. When the center character's tween finishes, it turns on the lights
 * and, after a 2.5 second delay, starts a dance-frame loop and a gold-spawning loop. FeverTime_End
 * tweens everything back and clears mFever_Time and mDance_Frame, the flags that the callbacks and
 * coroutines poll.
 */
using UnityEngine;
using System.Collections;

public class Fever_script : MonoSingleton<Fever_script> {

	public GameObject ob_FeverTime;
	public GameObject GoldPrefab;
	public GameObject ob_bg;
	public GameObject ob_Fever_bg;
	public GameObject ob_Sun;

	// 중앙 캐릭터 
	public GameObject sp_character_center;

	// 배경 캐릭터
	public GameObject ob_character_left;
	public GameObject ob_character_right;


	// 건물 캐릭터
	public GameObject ob_character_left_building;
	public GameObject ob_character_right_building;
	public GameObject leftCharacter_1, leftCharacter_2, RightCharacter_1, RightCharacter_2;

	// 댄싱 타임 
	public GameObject sp_dance_time;
	public GameObject sp_mirror_ball;
	public GameObject sp_lighting_left;
	public GameObject sp_lighting_right;
	public GameObject sp_circle_lighting_left;
	public GameObject sp_circle_lighting_right;

	// 건물
	public GameObject sp_building_left;
	public GameObject sp_building_right;
	public GameObject sp_building_light_left;
	public GameObject sp_building_light_right;

	private float mSun_rote;

	/// <summary>
	/// Loop flag for Gold_Plus and Dance_Frame. Only Dance_Delay sets it and only FeverTime_End
	/// clears it.
	/// </summary>
	private bool mDance_Frame;

	/// <summary>
	/// Run frame counter, cycling 1 to 4. As a float it is appended to sprite names as "1" to "4".
	/// FeverTime_Start never resets it, so a new run resumes from the last value.
	/// </summary>
	float mRun_frameIndex = 1;

	/// <summary>
	/// Dance frame counters, each wrapped to its own cycle length in Dance_Frame and reset to 1 by
	/// FeverTime_Start.
	/// </summary>
	int mDance_frame_Index_middle_1 = 1;
	int mDance_frame_Index_middle_2 = 1;
	int mDance_frame_Index_middle_3 = 1;
	int mDance_frame_Index_long = 1;
	int mDance_frame_Index_girl = 1;

	int mCircle_Lighting_index = 1;
	int mLighting_index = 1;

	/// <summary>
	/// Gate read by animationEnd and Dance_Delay, so tween callbacks or delays that land after
	/// FeverTime_End do nothing.
	/// </summary>
	bool mFever_Time = true;
	/// <summary>
	/// Keeps Run_Frame looping. It is cleared when the left character's tween ends and set again by
	/// FeverTime_End, because FeverTime_Start does not set it.
	/// </summary>
	bool mRun_Frame = true;
	
	void Start () {
	
	}

	// 피버 타임
	public void FeverTime_Start () {		
		mFever_Time = true;
		mDance_frame_Index_middle_1 = 1;
		mDance_frame_Index_middle_2 = 1;
		mDance_frame_Index_middle_3 = 1;
		mDance_frame_Index_long = 1;
		mDance_frame_Index_girl = 1;
		mCircle_Lighting_index = 1;
		mLighting_index = 1;

		// 오브젝트 배경색 
		ob_bg.SetActive (false);
		
		// 해 회전
		MonoSingleton<TweenScript>.Instance.setTweenRotation (ob_Sun, 0, 2, true);

		ob_Fever_bg.SetActive(true);
		sp_building_left.SetActive(true);
		sp_building_right.SetActive(true);

		// 피버본 배경 알파값 줌
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (ob_Fever_bg, 0, 1.5f, 0, 1);
		// The fever background fades in while the normal one fades out, each over 1.5 s.
		// FeverTime_End runs the same pair in reverse.
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(ob_bg, 0, 1.5f, 1, 0);

		// 건물 알파값 
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_left, 0, 1.5f, 0, 1);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_right, 0, 1.5f, 0, 1);

		// 미러볼 위치 
		MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_mirror_ball, 2, 1, new Vector3(0, 336, 0));

		// 중앙 캐릭터 
		TweenPosition character_center = MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_character_center, 4, 0.5f, new Vector3(0, -334, 0));
		// 캐릭터 
		TweenPosition character_left = MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_left, 2, 1.5f, new Vector3(343, 0, 0));
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_right, 2, 1.5f, new Vector3(-366, 0, 0));

		// 건물 캐릭터
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_left_building, 3, 1, new Vector3(-27, -1, 0));
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_right_building, 3, 1, new Vector3(-27, 2, 0));

		// Only the center and left tweens get animationEnd on onFinished, and those two callbacks
		// drive every later stage. The right and building tweens carry no callback.
		EventDelegate characterLeft_EventDelegate =  MonoSingleton<TweenScript>.Instance.setEventDelegate (ob_character_left, gameObject.GetComponent<Fever_script>(), "animationEnd");
		EventDelegate.Add(character_left.onFinished, characterLeft_EventDelegate);

		EventDelegate characterCenter_EventDelegate = MonoSingleton<TweenScript>.Instance.setEventDelegate (sp_character_center, gameObject.GetComponent<Fever_script>(), "animationEnd");
		EventDelegate.Add(character_center.onFinished, characterCenter_EventDelegate);

		// Run_Frame checks mRun_Frame on entry, so the flag must already be true here. The loop
		// stops once the left tween finishes.
		StartCoroutine (Run_Frame ());

		// Running-pose height for the second characters. animationEnd later moves them to -315.3
		// for the dance frames.
		leftCharacter_2.transform.localPosition = new Vector3 (-515f, -322, 0);
		RightCharacter_2.transform.localPosition = new Vector3 (544f, -322, 0);
		
		// Resizes each sprite to the native size of the sprite it currently shows.
		leftCharacter_1.transform.GetComponent<UISprite>().MakePixelPerfect();
		leftCharacter_2.transform.GetComponent<UISprite>().MakePixelPerfect();
		RightCharacter_1.transform.GetComponent<UISprite>().MakePixelPerfect();
		RightCharacter_2.transform.GetComponent<UISprite>().MakePixelPerfect();

	}

	// 피버타임 종료 제일 첨으로 
	public void FeverTime_End () {

		// Cleared so that animationEnd ignores callbacks that still arrive from the start tweens.
		mFever_Time = false;
		// Stops Gold_Plus and Dance_Frame after their current wait; a Dance_Delay still waiting sees
		// mFever_Time cleared and starts neither.
		mDance_Frame = false;
		// Re-arms the run loop for the next FeverTime_Start, which starts Run_Frame without
		// setting this flag.
		mRun_Frame = true;
		
		ob_bg.SetActive (true);	
		sp_dance_time.SetActive (false);

		sp_lighting_left.SetActive (false);
		sp_lighting_right.SetActive (false);
		sp_circle_lighting_left.SetActive (false);
		sp_circle_lighting_right.SetActive (false);

		// 해 회전 
		MonoSingleton<TweenScript>.Instance.setTweenRotation (ob_Sun, 0, 2, false);

		// 배경 알파값
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (ob_Fever_bg, 0, 1.5f, 1, 0);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha(ob_bg, 0, 1.5f, 0, 1);

		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_left, 0, 1.5f, 1, 0);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_right, 0, 1.5f, 1, 0);	

		// 미러볼 위치  
		MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_mirror_ball, 0, 1, new Vector3(0, 521, 0));
		
		// 중앙 캐릭터 
		MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_character_center, 0, 0.5f, new Vector3(0, -500, 0));
		// 캐릭터 
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_left, 0, 1.5f, new Vector3(-20, 0, 0));
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_right, 0, 1.5f, new Vector3(-13, 0, 0));

		// 건물 캐릭터
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_left_building, 0, 1, new Vector3(-27, -124, 0));
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_right_building, 0, 1, new Vector3(-27, -153, 0));

		// Returns the building characters to depth 2 from the 15 that the center callback gave
		// them for the dance. Each parent must have children named sp_character_1 to
		// sp_character_3.
		for(int i=1; i<=3; i++){
			GameObject temp_Left = ob_character_left_building.transform.FindChild ("sp_character_" + i).gameObject;
			GameObject temp_Right = ob_character_right_building.transform.FindChild ("sp_character_" + i).gameObject;

			temp_Left.transform.GetComponent<UISprite>().depth = 2;
			temp_Right.transform.GetComponent<UISprite>().depth = 2;
		}
			
	}

	// 트윈 펑션
	public void animationEnd(GameObject _gameObject){	

		// Callbacks from the start tweens can finish after FeverTime_End, and they are ignored
		// then.
		if (mFever_Time == false) {
				return;
		}		

		// 배경 캐릭터
		if (_gameObject.name.Contains ("ob_character_left")) {

			// Ends Run_Frame after its current 0.1 s wait, then shows frame 1 of the same dance
			// sets that Dance_Frame cycles for these sprites.
			mRun_Frame = false;

			leftCharacter_1.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE [0] [2] + 1;
			leftCharacter_2.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE [1] [0] + 1;
			RightCharacter_1.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE [0] [2] + 1;
			RightCharacter_2.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE [1] [0] + 1;
			
			// The dance frames sit 6.7 units higher than the running pose at -322 set in
			// FeverTime_Start.
			leftCharacter_2.transform.localPosition = new Vector3 (-515f, -315.3f, 0);			
			RightCharacter_2.transform.localPosition = new Vector3 (544f, -315.3f, 0);

			leftCharacter_1.transform.GetComponent<UISprite>().MakePixelPerfect();
			leftCharacter_2.transform.GetComponent<UISprite>().MakePixelPerfect();
			RightCharacter_1.transform.GetComponent<UISprite>().MakePixelPerfect();
			RightCharacter_2.transform.GetComponent<UISprite>().MakePixelPerfect();
		} 
		// 중앙 캐릭터
		else if (_gameObject.name.Contains ("sp_character_center")) {

			sp_dance_time.SetActive (true);

			sp_lighting_left.SetActive (true);
			sp_lighting_right.SetActive (true);
			sp_circle_lighting_left.SetActive (true);
			sp_circle_lighting_right.SetActive (true);

			// Raises the building characters to depth 15 for the dance. FeverTime_End sets them
			// back to 2.
			for(int i=1; i<=3; i++){
				GameObject temp_Left = ob_character_left_building.transform.FindChild ("sp_character_" + i).gameObject;
				GameObject temp_Right = ob_character_right_building.transform.FindChild ("sp_character_" + i).gameObject;
				
				temp_Left.transform.GetComponent<UISprite>().depth = 15;
				temp_Right.transform.GetComponent<UISprite>().depth = 15;
			}

			// The dance and gold loops begin only through this delay, and only if fever is still
			// on once it ends.
			StartCoroutine (Dance_Delay ());
		}	
	}

	// 캐릭터 달리기 
	IEnumerator Run_Frame () {
		// The species is read once per run, so a change during the run does not change the running
		// sprites.
		int species_type = Prefs.getPrefsInt (Prefs.SPECIES_TYPE);
		
		while (mRun_Frame) {

			// Trace: the names end in 1, 2, 3 and 4, then the counter reaches 5 and restarts at 1,
			// advancing one step every 0.1 s.
			if(mRun_frameIndex == 5){
				mRun_frameIndex = 1;
			}
			
			leftCharacter_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_FRAME[species_type][0][3] + mRun_frameIndex;
			leftCharacter_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_FRAME [species_type] [1] [3] + mRun_frameIndex;
			RightCharacter_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_FRAME[species_type][0][3] + mRun_frameIndex;
			RightCharacter_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_FRAME [species_type] [1] [3] + mRun_frameIndex;
			
			mRun_frameIndex ++;
			yield return new WaitForSeconds (0.1f);
			
		}
	}

	// 댄스 타임 진행 
	IEnumerator Dance_Delay(){
		// Dancing and gold start 2.5 s after the center tween ends.
		yield return new WaitForSeconds (2.5f);

		if (mFever_Time == false) {
			yield break;
		}

		// Must be set before both coroutines start, because each checks it on entry and exits at
		// once if it is false.
		mDance_Frame = true;
		StartCoroutine (Gold_Plus ());
		StartCoroutine (Dance_Frame ());
	}


	// 골드 뿌려주기 
	IEnumerator Gold_Plus(){		

		while (mDance_Frame) {			

			// Level and buff are reread for every pickup, so an upgrade during the dance shows up
			// at once. Example: base 10 and buff 3 give +60.
			int BoxLevel = Prefs.getPrefsInt (Prefs.ITEM_LEVEL + 4);
			int Gold_Buff = Prefs.getPrefsInt (Prefs.GOLD_BUFF);
			// The cast comes before the multiplications, so the whole product is computed as a
			// long.
			long gold = (long)Strings.ITEM_LEVEL_UP[4][BoxLevel] * Strings.GOLD_BUFF[Gold_Buff] * 2;

			GameObject sp_gold = Instantiate (GoldPrefab);
			// Each pickup is parented to ob_FeverTime and its scale is reset to one relative to
			// that parent.
			sp_gold.transform.parent = ob_FeverTime.transform;
			sp_gold.transform.localScale = Vector3.one;
			sp_gold.name = "fever_gold";

			// Depth 20 draws the gold above the building characters at depth 15.
			sp_gold.transform.GetComponent<UISprite>().depth = 20; 
			
			sp_gold.transform.FindChild("Label_gold").GetComponent<UILabel>().text = "+" + gold;
			
			// The integer Random.Range excludes its max, so x falls in -339 to 301 and y in -366
			// to -1.
			int randomX = Random.Range (-339, 302);
			int randomY = Random.Range (-366, 0);

			sp_gold.transform.localPosition = new Vector3 (randomX, randomY, 0);
			
			// Every pickup flies to the same point over 0.6 s. At one spawn every 0.05 s, about
			// twelve are moving at any moment.
			MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_gold,0, 0.6f, new Vector3 (-248.35f, 366.82f, 0));			

			yield return new WaitForSeconds (0.05f);
		}
	}


	// 댄싱타임 
	IEnumerator Dance_Frame(){
		
		// The building children are looked up once. If one is missing, FindChild returns null and
		// reading .gameObject throws.
		GameObject character_building_left_1 = ob_character_left_building.transform.FindChild ("sp_character_" + 1).gameObject;
		GameObject character_building_left_2 = ob_character_left_building.transform.FindChild ("sp_character_" + 2).gameObject;
		GameObject character_building_left_3 = ob_character_left_building.transform.FindChild ("sp_character_" + 3).gameObject;

		GameObject character_building_right_1 = ob_character_right_building.transform.FindChild ("sp_character_" + 1).gameObject;
		GameObject character_building_right_2 = ob_character_right_building.transform.FindChild ("sp_character_" + 2).gameObject;
		GameObject character_building_right_3 = ob_character_right_building.transform.FindChild ("sp_character_" + 3).gameObject;

		// All counters step once per 0.1 s tick, and each wraps at its own length, so the sets
		// drift in and out of phase.
		while (mDance_Frame) {		
			
			// Cycle lengths: middle_1 runs 1 to 10, middle_2 1 to 3, middle_3 1 to 8, long 1 to 9
			// and girl 1 to 4.
			if(mDance_frame_Index_middle_1 == 11){
				mDance_frame_Index_middle_1 = 1;
			}
			
			character_building_left_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[0][0] + mDance_frame_Index_middle_1;
			character_building_right_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[0][0] + mDance_frame_Index_middle_1;

			mDance_frame_Index_middle_1++;

			if(mDance_frame_Index_middle_2 == 4){
				mDance_frame_Index_middle_2 = 1;
			}
			
			character_building_left_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[0][1] + mDance_frame_Index_middle_2;
			// On the right building, slot 3 plays this set and slot 2 plays the center set, the
			// reverse of the left building.
			character_building_right_3.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[0][1] + mDance_frame_Index_middle_2;

			mDance_frame_Index_middle_2++;

			if(mDance_frame_Index_middle_3 == 9){
				mDance_frame_Index_middle_3 = 1;
			}
			
			leftCharacter_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[0][2] + mDance_frame_Index_middle_3;
			RightCharacter_1.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[0][2] + mDance_frame_Index_middle_3;
			
			mDance_frame_Index_middle_3++;

			if(mDance_frame_Index_long == 10){
				mDance_frame_Index_long = 1;
			}
			
			leftCharacter_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[1][0] + mDance_frame_Index_long;
			RightCharacter_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[1][0] + mDance_frame_Index_long;

			mDance_frame_Index_long++;

			if(mDance_frame_Index_girl == 5){
				mDance_frame_Index_girl = 1;
			}

			 sp_character_center.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[2][0] + mDance_frame_Index_girl;
			character_building_left_3.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[2][0] + mDance_frame_Index_girl;
			character_building_right_2.transform.GetComponent<UISprite>().spriteName = ImgDatas.CHARACTER_DANCE[2][0] + mDance_frame_Index_girl;

			mDance_frame_Index_girl++;


			// The circle lights cycle through frames 1 to 3 on both sides in step.
			if(mCircle_Lighting_index == 4){
				mCircle_Lighting_index = 1;
			}

			sp_circle_lighting_left.transform.GetComponent<UISprite>().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;
			sp_circle_lighting_right.transform.GetComponent<UISprite>().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;

			mCircle_Lighting_index++;


			// Trace: index 1 shows the left light and building frame 2, index 2 shows the right
			// light and building frame 3, then 3 wraps back to 1.
			if(mLighting_index == 3){
				mLighting_index = 1;
			}

			if(mLighting_index == 1) {
				sp_lighting_left.SetActive(true);			
				sp_lighting_right.SetActive(false);
			}else{
				sp_lighting_left.SetActive(false);			
				sp_lighting_right.SetActive(true);
			}

			sp_building_light_left.transform.GetComponent<UISprite>().spriteName = ImgDatas.BUILDING_LIGHTING_IMG + (mLighting_index+1);
			sp_building_light_right.transform.GetComponent<UISprite>().spriteName = ImgDatas.BUILDING_LIGHTING_IMG + (mLighting_index+1);
			
			mLighting_index++;

			yield return new WaitForSeconds (0.1f);
		}
	}

}
