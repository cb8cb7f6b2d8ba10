/*
 * Spawns a character and a box under the launcher, then throws the box along a parabola. Start
 * runs make-character, make-box, throw in that order, because Box_Make and Box_Throw rely on
 * sp_character and sp_Box already existing. Box_Throw computes velocities and starts the throw
 * sprite animation, and Update then moves the box each frame. BoxThrowEnd replaces a finished box
 * and throws again, so the cycle repeats. FeverTime_Dapth pauses the cycle by making Box_Make and
 * Box_Throw return early, and resumes it when cleared.
 */
using System.Collections;
using UnityEngine;

public class super_script : MonoBehaviour {

	public GameObject super_Launcher;
	public GameObject[] characterPrefab;
	public GameObject[] boxPrefab;

	GameObject sp_character;
	GameObject sp_Box;

	/// <summary>
	/// Counts frames since the throw began; movement waits until it passes 3.
	/// </summary>
	int throwDelay;
	int mCharacterIndex;
	Vector3	startPos;
	Vector3	destPos;
	Vector3	MousePos;
	float timer;
	float vx;
	float vy;
	float vz;
	bool  mBoxThrow;
	bool  mFeverTime;

	// Use this for initialization
	void Start () {
		Character_Make ();
		Box_Make ();
		Box_Throw ();
	}

	// Update is called once per frame
	void Update () {
		if (mBoxThrow) {
			throwDelay++;
			if(throwDelay > 3)
			{
				// Time advances by the frame time plus a fixed 0.025 per frame, so the arc runs
				// faster than real time.
				timer += Time.deltaTime + 0.025f;
				
				float x = startPos.x + vx * timer;
				// Parabola: the vy term rises linearly while the 24.16·t² term pulls the box down.
				float y = startPos.y + vy * timer - 24.160002f * timer * timer;
				
				if( sp_Box != null )
				{
					sp_Box.transform.localPosition = new Vector3 (x,y,0);
					// Spins the box one degree clockwise about z every frame while it flies.
					sp_Box.transform.Rotate (0f, 0f, -1f);
				}
			}
		}
	}

	public void Character_Make(){
		// The integer Random.Range excludes the max, so the index is 0, 1 or 2 and selects both
		// the prefab and the table row.
		mCharacterIndex = Random.Range (0, 3);

		float y = 0f;
		float x = 0f;
		// Only y comes from the per-species table; x stays 0. Any species value outside 0 to 4
		// leaves y at 0.
		if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 0) {
			y = CoordinatesData.SUPER_CHARACTER_Y [mCharacterIndex];
		} else if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 1) {
			y = CoordinatesData_dog.SUPER_CHARACTER_Y [mCharacterIndex];
		} else if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 2) {
			y = CoordinatesData_cat.SUPER_CHARACTER_Y [mCharacterIndex];
		} else if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 3) {
			y = CoordinatesData_dragon.SUPER_CHARACTER_Y [mCharacterIndex];
		} else if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 4) {
			y = CoordinatesData_food.SUPER_CHARACTER_Y [mCharacterIndex];
		}

		GameObject character = characterPrefab[mCharacterIndex];
		sp_character = Instantiate (character);
		sp_character.transform.parent = super_Launcher.transform;
		sp_character.transform.localScale = Vector3.one;
		sp_character.transform.localPosition = new Vector3 (x, y, 0f);

		// Only species 1 and 2 are tinted, using table entries divided by 256.
		if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 1 || Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 2) {
			int colorIndex = Prefs.getPrefsInt (Prefs.CHARACTER_COLOR);
			float r = Strings.CHARACTER_COLOR [colorIndex, 0]/256f;
			float g = Strings.CHARACTER_COLOR [colorIndex, 1]/256f;
			float b = Strings.CHARACTER_COLOR [colorIndex, 2]/256f;
			
			// Color index 0 takes a fixed color instead of its table entry.
			if (Prefs.getPrefsInt (Prefs.CHARACTER_COLOR) == 0) {
				sp_character.transform.GetComponent<UISprite> ().color = new Color (255f, 255f, 255f, 1f);
			} else {
				sp_character.transform.GetComponent<UISprite> ().color = new Color (r,g,b, 1f);
			}
		}

		// Fades the new character in through the shared TweenScript singleton.
		MonoSingleton<TweenScript>.Instance.setTweenAlpha (sp_character, 0f, 0.1f, 1f, 0.8f);
	}

	public void Box_Make(){
		if (mFeverTime) {
			return;
		}
					
		// Resets the flight clock and velocities so the new box starts its arc from time zero.
		timer = 0f;
		vx = 0f;
		vy = 0f;
		vz = 0f;

		int type = Prefs.getPrefsInt (Prefs.SPECIES_TYPE);
		// Character 2 reads its frame prefix from column 3 and the others from column 2; appending
		// 1 shows the first throw frame.
		if (mCharacterIndex == 2) {
			sp_character.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_FRAME [type] [mCharacterIndex] [3] + 1;
		} else {
			sp_character.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_FRAME [type] [mCharacterIndex] [2] + 1;
		}
		
		// A second independent 0 to 2 pick chooses the box prefab and its start coordinates for
		// this character.
		int kindIndex = Random.Range (0, 3);
		float x2 = 0;
		float y2 = 0f;
		if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 0) {
			x2 = CoordinatesData.SUPER_COORDINATES [mCharacterIndex, kindIndex, 0];
			y2 = CoordinatesData.SUPER_COORDINATES [mCharacterIndex, kindIndex, 1];
		} else if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 1) {
			x2 = CoordinatesData_dog.SUPER_COORDINATES [mCharacterIndex, kindIndex, 0];
			y2 = CoordinatesData_dog.SUPER_COORDINATES [mCharacterIndex, kindIndex, 1];
		} else if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 2) {
			x2 = CoordinatesData_cat.SUPER_COORDINATES [mCharacterIndex, kindIndex, 0];
			y2 = CoordinatesData_cat.SUPER_COORDINATES [mCharacterIndex, kindIndex, 1];
		} else if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 3) {
			x2 = CoordinatesData_dragon.SUPER_COORDINATES [mCharacterIndex, kindIndex, 0];
			y2 = CoordinatesData_dragon.SUPER_COORDINATES [mCharacterIndex, kindIndex, 1];
		} else if (Prefs.getPrefsInt (Prefs.SPECIES_TYPE) == 4) {
			x2 = CoordinatesData_food.SUPER_COORDINATES [mCharacterIndex, kindIndex, 0];
			y2 = CoordinatesData_food.SUPER_COORDINATES [mCharacterIndex, kindIndex, 1];
		}

		GameObject box = boxPrefab[kindIndex];
		sp_Box = Instantiate (box);
		sp_Box.transform.parent = super_Launcher.transform;
		sp_Box.transform.localScale = Vector3.one;
		sp_Box.transform.localPosition = new Vector3 (x2, y2, 0f);
		sp_Box.name = "super_box";
		sp_Box.transform.GetComponent<UISprite>().MakePixelPerfect();
				
		// Gives the box's script references to the launcher and to itself.
		Box_script bs = sp_Box.GetComponent<Box_script> ();
		bs.ob_Launcher 	= super_Launcher;
		bs.ob_Box = sp_Box;
	}

	public void Box_Throw(){
		if (mFeverTime) {
			return;
		}
					
		startPos = sp_Box.transform.localPosition;
		destPos = new Vector3 (622f, -21f, 0f);
		
		// Dividing by 4 makes x reach destPos.x exactly when timer hits 4. For example, a start x
		// of 22 gives vx = 150.
		vx = (destPos.x - startPos.x) / 4f; 
		// The 181.6 offset raises the initial upward speed relative to the height difference,
		// lifting the arc before gravity brings it down.
		vy = (destPos.y - startPos.y + 181.6f)/ 2f;
		
		throwDelay = 0;
		mBoxThrow = true;
		StartCoroutine( Throw_Motion() );
	}

	public void BoxThrowEnd(GameObject _box){
		// Destroys the finished box before making and throwing a replacement, so only one box is
		// in flight.
		Destroy (_box);
		Box_Make();
		Box_Throw();
	}

	IEnumerator Throw_Motion(){
		int frameIndex = 0;
		int type = Prefs.getPrefsInt (Prefs.SPECIES_TYPE);
		// Steps through frame suffixes 1 to 4, 0.09 s apart, for about 0.36 s of throw animation.
		for (int i = 0; i < 4; i++) {
			frameIndex++;
			
			if (mCharacterIndex == 2) {
				sp_character.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_FRAME [type] [mCharacterIndex] [3] + frameIndex;
			}else{
				sp_character.transform.GetComponent<UISprite> ().spriteName = ImgDatas.CHARACTER_FRAME [type] [mCharacterIndex] [2] + frameIndex;
			}
			yield return new WaitForSeconds (0.09f);
		}
	}

	/// <summary>
	/// True lowers the character to depth 2 and blocks new boxes. False restores depth 6 and
	/// restarts the make-and-throw cycle.
	/// </summary>
	public void FeverTime_Dapth(bool type){
		mFeverTime = type;
		if (mFeverTime) {
			sp_character.transform.GetComponent<UISprite> ().depth = 2;
		} else {
			sp_character.transform.GetComponent<UISprite> ().depth = 6;
			Box_Make ();
			Box_Throw ();
		}

	}


}
