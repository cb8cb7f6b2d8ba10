/*
 * Plays a timed fever show. FeverTime_Start fades in the fever background and buildings through
 * the TweenScript singleton, sets the stage sprite to handcart_2 and hooks animationEnd to the end
 * of the ob_center move. animationEnd shows the lights and raises the building dancers' depth.
 * Then Dance_Delay waits 2.5 seconds and, if fever is still on, starts coin spawning, dancer
 * frames and light frames, which all loop on mDance_Frame. The light loop here also swaps the
 * stage between handcart_1 and handcart_2. FeverTime_End clears both flags, so the loops stop at
 * their next check and late callbacks return early, and then it reverses the tweens.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// All GameObject references below are used without null checks and must be set before
/// FeverTime_Start runs.
/// </summary>
public class Fever_script_food : MonoSingleton<Fever_script_food>
{
	/// <summary>
	/// Parent of each spawned coin, so coin positions are local to it.
	/// </summary>
	public GameObject ob_FeverTime;
	/// <summary>
	/// Cloned once per Gold_Plus tick; it needs a UISprite and a Label_gold child that carries a
	/// UILabel.
	/// </summary>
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

	float mSun_rote;
	
	/// <summary>
	/// Loop flag for Gold_Plus, Dance_Frame and lighting_Frame; only Dance_Delay sets it true, and
	/// FeverTime_End clears it.
	/// </summary>
	bool mDance_Frame = false;
	float mRun_frameIndex = 1;
	/// <summary>
	/// Stage frame counter read by lighting_Frame; it alternates 1 and 2.
	/// </summary>
	int mDance_frame_Index_middle_1 = 1;
	int mDance_frame_Index_middle_2 = 1;
	int mDance_frame_Index_middle_3 = 1;
	int mDance_frame_Index_long = 1;
	/// <summary>
	/// The one frame counter for all eleven dancers in Dance_Frame; it cycles 1 to 4.
	/// </summary>
	int mDance_frame_Index_girl = 1;
	
	/// <summary>
	/// Circle light frame counter; it cycles 1 to 3.
	/// </summary>
	int mCircle_Lighting_index = 1;
	int mLighting_index = 1;
	
	/// <summary>
	/// Checked by animationEnd and Dance_Delay, so nothing queued before FeverTime_End restarts the
	/// dance.
	/// </summary>
	bool mFever_Time = true;
	
	bool mRun_Frame = true;

	void Start()
	{
	}

	/// <summary>
	/// Counters return to 1 here rather than in FeverTime_End, so each fever starts from its first
	/// frame.
	/// </summary>
	public void FeverTime_Start()
	{
		mFever_Time = true;
		mDance_frame_Index_middle_1 = 1;
		mDance_frame_Index_middle_2 = 1;
		mDance_frame_Index_middle_3 = 1;
		mDance_frame_Index_long = 1;
		mDance_frame_Index_girl = 1;
		mCircle_Lighting_index = 1;
		mLighting_index = 1;
		
		ob_bg.SetActive (false);
		MonoSingleton<TweenScript>.Instance.setTweenRotation (ob_Sun,0,2,true);
		
		ob_Fever_bg.SetActive (true);
		sp_building_left.SetActive (true);
		sp_building_right.SetActive (true);
		
		// A 1.5-second cross-fade: the fever background and buildings go from alpha 0 to 1 and
		// ob_bg from 1 to 0. FeverTime_End swaps the ends.
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (ob_Fever_bg, 0, 1.5f, 0, 1);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (ob_bg, 0, 1.5f, 1, 0);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_left, 0, 1.5f, 0, 1);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_right, 0, 1.5f, 0, 1);
		
		MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_mirror_ball, 2, 1, new Vector3 (0, 336, 0));
		// Only this tween is kept, because the dance begins when it finishes.
		TweenPosition tweenPosition =  MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_center, 2, 2.5f, new Vector3 (0, -309, 0));
		
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_left_building, 1, 1, new Vector3 ( -27, -1, 0 ));
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_right_building, 1, 1, new Vector3 ( -27, -1, 0 ));
		
		// The callback is bound by the string animationEnd, so the method name must stay in step
		// with this string.
		EventDelegate eventDelegate = MonoSingleton<TweenScript>.Instance.setEventDelegate (ob_center, gameObject.GetComponent<Fever_script_food> (), "animationEnd");
		EventDelegate.Add (tweenPosition.onFinished , eventDelegate);

		// sp_stage must be a child of ob_center. It starts on handcart_2 until lighting_Frame
		// begins alternating it.
		GameObject sp_stage = ob_center.transform.FindChild ("sp_stage").gameObject;
		sp_stage.transform.GetComponent<UISprite>().spriteName = "handcart_2";
	}
	
	/// <summary>
	/// Clearing mDance_Frame ends each loop after its current wait, with no further frame. The
	/// stage sprite stays on whichever handcart frame was last set.
	/// </summary>
	public void FeverTime_End()
	{
		mFever_Time = false;
		mDance_Frame = false;
		mRun_Frame = true;
		
		ob_bg.SetActive (true);
		
		// Hides what animationEnd showed.
		sp_dance_time.SetActive (false);
		sp_lighting_left.SetActive (false);
		sp_lighting_right.SetActive (false);
		sp_circle_lighting_left.SetActive (false);
		sp_circle_lighting_right.SetActive (false);
		
		MonoSingleton<TweenScript>.Instance.setTweenRotation (ob_Sun,0,2,false);
		
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (ob_Fever_bg, 0, 1.5f, 1, 0);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (ob_bg, 0, 1.5f, 0, 1);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_left, 0, 1.5f, 1, 0);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_right, 0, 1.5f, 1, 0);
		
		MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_mirror_ball, 0, 1, new Vector3 (0, 521, 0));
		// ob_center leaves to y -750, and the buildings return to -124 and -153.
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_center, 0, 1, new Vector3 (0, -750, 0));
		
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_left_building, 0, 1, new Vector3 ( -27, -124, 0 ));
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_right_building, 0, 1, new Vector3 ( -27, -153, 0 ));
		
		// Covers sp_character_1 to sp_character_3 in each building, putting depth back from 15 to
		// 2.
		for( int i=1; i<4; i++ )
		{
			GameObject ob_character_left = ob_character_left_building.transform.FindChild("sp_character_"+i).gameObject;
			GameObject ob_character_right = ob_character_right_building.transform.FindChild("sp_character_"+i).gameObject;
			
			ob_character_left.transform.GetComponent<UISprite>().depth = 2;
			ob_character_right.transform.GetComponent<UISprite>().depth = 2;
		}
	}

	/// <summary>
	/// Tween-finish callback. After FeverTime_End it returns at once, so a late ob_center finish
	/// starts nothing. Any name containing ob_center passes the check.
	/// </summary>
	public void animationEnd(GameObject _gameObject)
	{
		if (!mFever_Time) {
			
			return;
		}

		if( _gameObject.name.Contains("ob_center") )
		{
			sp_dance_time.SetActive (true);
			sp_lighting_left.SetActive (true);
			sp_lighting_right.SetActive (true);
			sp_circle_lighting_left.SetActive (true);
			sp_circle_lighting_right.SetActive (true);

			for( int i=1; i<4; i++ )
			{
				GameObject ob_character_left = ob_character_left_building.transform.FindChild("sp_character_"+i).gameObject;
				GameObject ob_character_right = ob_character_right_building.transform.FindChild("sp_character_"+i).gameObject;
				
				// Depth 15 lifts the building dancers over lower-depth sprites while they dance,
				// and coins at 20 stay above them.
				ob_character_left.transform.GetComponent<UISprite>().depth = 15;
				ob_character_right.transform.GetComponent<UISprite>().depth = 15;
			}

			StartCoroutine(Dance_Delay());
		}
	}

	/// <summary>
	/// The second flag check covers a fever that ended during the 2.5-second wait; without it the
	/// loops would start afterwards and run until the next end call.
	/// </summary>
	IEnumerator Dance_Delay()
	{
		yield return new WaitForSeconds(2.5f);
		
		if (!mFever_Time) {
			yield break;
		}

		// Set before the loops start, since each loop tests it before its first frame.
		mDance_Frame = true;
		
		StartCoroutine(Gold_Plus());
		StartCoroutine(Dance_Frame());
		StartCoroutine(lighting_Frame());
	}

	/// <summary>
	/// One coin every 0.05 seconds while dancing. Levels are read on each tick, so changes apply to
	/// the next coin.
	/// </summary>
	IEnumerator Gold_Plus()
	{
		while (mDance_Frame) {
			int BoxLevel = Prefs.getPrefsInt(Prefs.ITEM_LEVEL+4);//Gold박스 레벨
			int Gold_Buff = Prefs.getPrefsInt(Prefs.GOLD_BUFF);
			// Example: table 10, buff 3 gives 10 * 3 * 2 = 60; the long cast avoids int overflow.
			long gold = (long)Strings.ITEM_LEVEL_UP [4] [BoxLevel] * Strings.GOLD_BUFF [Gold_Buff]  * 2;
			
			GameObject sp_gold = Instantiate( GoldPrefab );
			sp_gold.transform.parent = ob_FeverTime.transform;
			sp_gold.transform.localScale =  Vector3.one;
			sp_gold.name = "fever_gold";
			sp_gold.transform.GetComponent<UISprite> ().depth = 20;
			sp_gold.transform.FindChild("Label_gold").GetComponent<UILabel>().text = "+" + gold;
			
			// Random.Range with ints excludes the maximum: x lies in -339..301 and y in -366..-1.
			int randomX = Random.Range(-339,302);
			int randomY = Random.Range(-366,0);
			
			sp_gold.transform.localPosition = new Vector3 (randomX,randomY,0);
			// Each coin tweens over 0.6 seconds to the fixed point (-248.35, 366.82).
			MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_gold, 0, 0.6f, new Vector3 (-248.35f,366.82f, 0));
			
			yield return new WaitForSeconds(0.05f);
		}
	}

	/// <summary>
	/// Dancer objects are found once, before the loop, so they must exist when the dance starts.
	/// Every 0.06 seconds, one shared counter advances all eleven sprites together.
	/// </summary>
	IEnumerator Dance_Frame()
	{
		GameObject character_building_left_1 = ob_character_left_building.transform.FindChild("sp_character_"+1).gameObject;
		GameObject character_building_left_2 = ob_character_left_building.transform.FindChild("sp_character_"+2).gameObject;
		GameObject character_building_left_3 = ob_character_left_building.transform.FindChild("sp_character_"+3).gameObject;
		
		GameObject character_building_right_1 = ob_character_right_building.transform.FindChild("sp_character_"+1).gameObject;
		GameObject character_building_right_2 = ob_character_right_building.transform.FindChild("sp_character_"+2).gameObject;
		GameObject character_building_right_3 = ob_character_right_building.transform.FindChild("sp_character_"+3).gameObject;
		
		GameObject character_1 = ob_center.transform.FindChild("sp_character_"+1).gameObject;
		GameObject character_2 = ob_center.transform.FindChild("sp_character_"+2).gameObject;
		GameObject character_3 = ob_center.transform.FindChild("sp_character_"+3).gameObject;
		GameObject character_4 = ob_center.transform.FindChild("sp_character_"+4).gameObject;
		GameObject character_5 = ob_center.transform.FindChild("sp_character_"+5).gameObject;

		while (mDance_Frame) {

			// The reset happens before drawing, so the sequence is 1, 2, 3, 4, 1: after frame 4
			// the counter reads 5 and is reset on the next pass.
			if( mDance_frame_Index_girl == 5 )
			{
				mDance_frame_Index_girl = 1;
			}
			
			// The left building uses prefix 3, the right building prefix 4, and the centre 0, 1,
			// 2, 1, 0, mirrored around character_3.
			character_building_left_1.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[3] + mDance_frame_Index_girl;
			character_building_left_2.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[3] + mDance_frame_Index_girl;
			character_building_left_3.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[3] + mDance_frame_Index_girl;
			character_building_right_1.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[4] + mDance_frame_Index_girl;
			character_building_right_2.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[4] + mDance_frame_Index_girl;
			character_building_right_3.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[4] + mDance_frame_Index_girl;
			character_1.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[0] + mDance_frame_Index_girl;
			character_2.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[1] + mDance_frame_Index_girl;
			character_3.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[2] + mDance_frame_Index_girl;
			character_4.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[1] + mDance_frame_Index_girl;
			character_5.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_FOOD[0] + mDance_frame_Index_girl;
			mDance_frame_Index_girl++;
			
			yield return new WaitForSeconds(0.06f);
		}
	}

	
	/// <summary>
	/// Every 0.1 seconds, it flips the stage frame, steps the circle lights and swaps the side
	/// lights. sp_stage is looked up again on each tick.
	/// </summary>
	IEnumerator lighting_Frame()
	{
		while (mDance_Frame) {
			GameObject sp_stage = ob_center.transform.FindChild ("sp_stage").gameObject;
			// Alternates 1 and 2, so the stage shows handcart_1, then handcart_2, and so on.
			if( mDance_frame_Index_middle_1 == 3 )
			{
				mDance_frame_Index_middle_1 = 1;
			}
			
			sp_stage.transform.GetComponent<UISprite> ().spriteName = "handcart_" + mDance_frame_Index_middle_1;
			mDance_frame_Index_middle_1++;

			// The circle lights cycle frames 1, 2, 3.
			if( mCircle_Lighting_index == 4 )
			{
				mCircle_Lighting_index = 1;
			}
			
			sp_circle_lighting_left.transform.GetComponent<UISprite> ().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;
			sp_circle_lighting_right.transform.GetComponent<UISprite> ().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;
			mCircle_Lighting_index++;
			
			
			// At 1 the left light is on and the right is off; at 2 they are the other way round,
			// so the sides trade on each tick.
			if( mLighting_index == 3 )
			{
				mLighting_index = 1;
			}
			
			if( mLighting_index == 1 )
			{
				sp_lighting_left.SetActive(true);
				sp_lighting_right.SetActive(false);
			}
			else
			{
				sp_lighting_left.SetActive(false);
				sp_lighting_right.SetActive(true);
			}
			
			// The suffix mLighting_index+1 makes the building light alternate between frames 2 and
			// 3.
			sp_building_light_left.transform.GetComponent<UISprite> ().spriteName = ImgDatas.BUILDING_LIGHTING_IMG + (mLighting_index+1);
			sp_building_light_right.transform.GetComponent<UISprite> ().spriteName = ImgDatas.BUILDING_LIGHTING_IMG + (mLighting_index+1);
			mLighting_index++;
			
			yield return new WaitForSeconds(0.1f);
		}
	}
}
