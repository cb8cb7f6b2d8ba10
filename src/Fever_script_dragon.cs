/*
 * Runs a timed fever show in a Unity scene. FeverTime_Start swaps the normal background for the
 * fever set through the shared TweenScript singleton and hooks animationEnd onto the end of the
 * ob_center move. When that move ends, animationEnd shows the lights, raises the building dancers'
 * draw depth and starts Dance_Delay. After 2.5 seconds, Dance_Delay sets mDance_Frame and starts
 * three looping coroutines: coin spawning, dancer sprite frames and light frames. FeverTime_End
 * clears mFever_Time and mDance_Frame, so late callbacks do nothing and each loop exits at its
 * next check, and then it tweens everything back.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Every GameObject reference below is dereferenced without a null check, so all of them must be
/// set before FeverTime_Start runs.
/// </summary>
public class Fever_script_dragon : MonoSingleton<Fever_script_dragon>
{
	/// <summary>
	/// Parent of every spawned coin, so coin positions are set in its local space.
	/// </summary>
	public GameObject ob_FeverTime;
	/// <summary>
	/// Instantiated once per Gold_Plus tick; it needs a UISprite and a child named Label_gold that
	/// carries a UILabel.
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
	/// Run flag for Gold_Plus, Dance_Frame and lighting_Frame; only Dance_Delay sets it true, and
	/// FeverTime_End sets it false.
	/// </summary>
	bool mDance_Frame = false;
	float mRun_frameIndex = 1;
	int mDance_frame_Index_middle_1 = 1;
	int mDance_frame_Index_middle_2 = 1;
	int mDance_frame_Index_middle_3 = 1;
	/// <summary>
	/// Frame counter for the two outer building dancers; it cycles 1, 2, 3.
	/// </summary>
	int mDance_frame_Index_long = 1;
	/// <summary>
	/// Frame counter for the other nine dancers; it cycles 1 to 4.
	/// </summary>
	int mDance_frame_Index_girl = 1;

	int mCircle_Lighting_index = 1;
	/// <summary>
	/// Alternates 1 and 2 to choose which side light is on.
	/// </summary>
	int mLighting_index = 1;

	/// <summary>
	/// Checked by animationEnd and Dance_Delay, so work queued before FeverTime_End cannot restart
	/// the dance.
	/// </summary>
	bool mFever_Time = true;
	
	bool mRun_Frame = true;

	void Start()
	{
	}

	/// <summary>
	/// Counters are reset here, so a new fever starts at frame 1 whatever frame the last one
	/// stopped on; FeverTime_End does not reset them.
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
		
		// Cross-fades over 1.5 seconds: the fever background and both buildings go from alpha 0 to
		// 1 and ob_bg goes from 1 to 0. FeverTime_End runs the same tweens with the ends swapped.
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (ob_Fever_bg, 0, 1.5f, 0, 1);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (ob_bg, 0, 1.5f, 1, 0);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_left, 0, 1.5f, 0, 1);
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_building_right, 0, 1.5f, 0, 1);
			
		MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_mirror_ball, 2, 1, new Vector3 (0, 336, 0));
		// Only this tween's return value is kept, because its finish is what triggers the dance;
		// the other moves finish on their own.
		TweenPosition tweenPosition =  MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_center, 2, 2.5f, new Vector3 (0, -315, 0));
		
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_left_building, 1, 1, new Vector3 ( -27, -6, 0 ));
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_right_building, 1, 1, new Vector3 ( -27, -6, 0 ));

		// animationEnd is bound by its string name, so renaming that method silently breaks the
		// trigger.
		EventDelegate eventDelegate = MonoSingleton<TweenScript>.Instance.setEventDelegate (ob_center, gameObject.GetComponent<Fever_script_dragon> (), "animationEnd");
		EventDelegate.Add (tweenPosition.onFinished , eventDelegate);
	}

	/// <summary>
	/// Clearing mDance_Frame stops the loops: a loop in its wait finishes the wait, then fails its
	/// while test and exits without drawing another frame.
	/// </summary>
	public void FeverTime_End()
	{
		mFever_Time = false;
		mDance_Frame = false;
		mRun_Frame = true;

		ob_bg.SetActive (true);

		// Hides the lights and dance banner that animationEnd showed.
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

		// Sends the mirror ball, centre group and buildings back to their resting spots; the two
		// buildings end at different heights, -124 and -153.
		MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_mirror_ball, 0, 1, new Vector3 (0, 521, 0));
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_center, 0, 1, new Vector3 (0, -702, 0));
	
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_left_building, 0, 1, new Vector3 ( -27, -124, 0 ));
		MonoSingleton<TweenScript>.Instance.setTweenPosition (ob_character_right_building, 0, 1, new Vector3 ( -27, -153, 0 ));
		
		// The bound i<4 covers sp_character_1 to sp_character_3 in each building, and the depth
		// drops back from the 15 set in animationEnd to 2.
		for( int i=1; i<4; i++ )
		{
			GameObject ob_character_left = ob_character_left_building.transform.FindChild("sp_character_"+i).gameObject;
			GameObject ob_character_right = ob_character_right_building.transform.FindChild("sp_character_"+i).gameObject;

			ob_character_left.transform.GetComponent<UISprite>().depth = 2;
			ob_character_right.transform.GetComponent<UISprite>().depth = 2;
		}
	}

	/// <summary>
	/// Tween-finish callback. It returns at once after FeverTime_End, so an ob_center move that
	/// completes late starts nothing. Any object whose name contains ob_center passes the name
	/// check.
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
				
				// Raises the draw order from 2 to 15 so the building dancers render over
				// lower-depth sprites during the dance; coins use 20, so they stay above the
				// dancers.
				ob_character_left.transform.GetComponent<UISprite>().depth = 15;
				ob_character_right.transform.GetComponent<UISprite>().depth = 15;
			}

			StartCoroutine(Dance_Delay());
		}
	}

	IEnumerator Dance_Delay()
	{
		yield return new WaitForSeconds(2.5f);

		// Fever can end during the 2.5-second wait; without this check the loops would start after
		// FeverTime_End and keep running until the next end call.
		if (!mFever_Time) {
			yield break;
		}

		// Must be set before the loops start, because each loop tests the flag before its first
		// frame and would otherwise exit at once.
		mDance_Frame = true;
		
		StartCoroutine(Gold_Plus());
		StartCoroutine(Dance_Frame());
		StartCoroutine(lighting_Frame());
	}

	/// <summary>
	/// Spawns one coin every 0.05 seconds, about 20 per second, while the dance runs. Both levels
	/// are re-read on each tick, so a change made mid-fever shows on the next coin. Here the amount
	/// only appears on the coin's label.
	/// </summary>
	IEnumerator Gold_Plus()
	{
		while (mDance_Frame) {
			int BoxLevel = Prefs.getPrefsInt(Prefs.ITEM_LEVEL+4);//Gold박스 레벨
			int Gold_Buff = Prefs.getPrefsInt(Prefs.GOLD_BUFF);
			// Example: a table value of 10 and a buff of 3 give 10 * 3 * 2 = 60 per coin; the long
			// cast keeps the product from int overflow.
			long gold = (long)Strings.ITEM_LEVEL_UP [4] [BoxLevel] * Strings.GOLD_BUFF [Gold_Buff]  * 2;

			GameObject sp_gold = Instantiate( GoldPrefab );
			sp_gold.transform.parent = ob_FeverTime.transform;
			sp_gold.transform.localScale =  Vector3.one;
			sp_gold.name = "fever_gold";
			sp_gold.transform.GetComponent<UISprite> ().depth = 20;
			sp_gold.transform.FindChild("Label_gold").GetComponent<UILabel>().text = "+" + gold;

			// The int overload of Random.Range excludes its maximum, so x falls in -339..301 and y
			// in -366..-1, below the parent's origin.
			int randomX = Random.Range(-339,302);
			int randomY = Random.Range(-366,0);

			sp_gold.transform.localPosition = new Vector3 (randomX,randomY,0);
			// Every coin tweens toward the same fixed point, (-248.35, 366.82), over 0.6 seconds.
			MonoSingleton<TweenScript>.Instance.setTweenPosition (sp_gold, 0, 0.6f, new Vector3 (-248.35f,366.82f, 0));
			
			yield return new WaitForSeconds(0.05f);
		}
	}

	/// <summary>
	/// Child lookups run once, before the loop, so the dancers must already exist under these
	/// parents when the dance starts. Every 0.07 seconds, each sprite name is rebuilt as an
	/// ImgDatas prefix plus the current counter.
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
			// The reset comes before use, so the counter runs 1, 2, 3, 1: after frame 3 is drawn
			// it becomes 4, and the next pass sets it back to 1.
			if( mDance_frame_Index_long == 4 )
			{
				mDance_frame_Index_long = 1;
			}

			character_building_left_1.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE[0][1]+mDance_frame_Index_long;
			character_building_right_3.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE[0][1] + mDance_frame_Index_long;
			mDance_frame_Index_long++;
			
			// Same pattern with four frames: 1, 2, 3, 4, then back to 1.
			if( mDance_frame_Index_girl == 5 )
			{
				mDance_frame_Index_girl = 1;
			}
			
			character_building_left_2.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_DRAGON[2] + mDance_frame_Index_girl;
			character_building_left_3.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_DRAGON[2] + mDance_frame_Index_girl;
			character_building_right_1.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_DRAGON[2] + mDance_frame_Index_girl;
			character_building_right_2.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_DRAGON[2] + mDance_frame_Index_girl;
			// The centre row uses prefixes 3, 1, 0, 1, 3, mirrored around character_3.
			character_1.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_DRAGON[3] + mDance_frame_Index_girl;
			character_2.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_DRAGON[1] + mDance_frame_Index_girl;
			character_3.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_DRAGON[0] + mDance_frame_Index_girl;
			character_4.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_DRAGON[1] + mDance_frame_Index_girl;
			character_5.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_DANCE_DRAGON[3] + mDance_frame_Index_girl;
			mDance_frame_Index_girl++;
			
			yield return new WaitForSeconds(0.07f);
		}
	}

	
	/// <summary>
	/// Every 0.1 seconds, it steps the circle lights through frames 1 to 3, swaps the side lights
	/// and changes the building light frame.
	/// </summary>
	IEnumerator lighting_Frame()
	{
		while (mDance_Frame) {
			
			if( mCircle_Lighting_index == 4 )
			{
				mCircle_Lighting_index = 1;
			}
			
			sp_circle_lighting_left.transform.GetComponent<UISprite> ().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;
			sp_circle_lighting_right.transform.GetComponent<UISprite> ().spriteName = ImgDatas.LIGHTING_IMG + mCircle_Lighting_index;
			mCircle_Lighting_index++;
			
			
			// mLighting_index alternates 1 and 2: at 1 the left light is on, and at 2 the right
			// one is, so the sides swap on every tick.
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
			
			// The suffix is mLighting_index+1, so the building light frames alternate between 2
			// and 3.
			sp_building_light_left.transform.GetComponent<UISprite> ().spriteName = ImgDatas.BUILDING_LIGHTING_IMG + (mLighting_index+1);
			sp_building_light_right.transform.GetComponent<UISprite> ().spriteName = ImgDatas.BUILDING_LIGHTING_IMG + (mLighting_index+1);
			mLighting_index++;
			
			yield return new WaitForSeconds(0.1f);
		}
	}
}
