/*
 * Exposes Google Play Games features through Unity's Social API: it signs in the local user,
 * reports a score built from saved preferences to one leaderboard, and shows the leaderboard UI.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Google_play : MonoSingleton<Google_play>{

	string m_strLeaderBoard = "YOUR_LEADERBOARD_ID";


	void Awake() {
		GPGSActivate ();
		DontDestroyOnLoad (this.gameObject);
	}

	// Use this for initialization
	void Start () {
	
	}

	static System.Action<bool> s_onMatchMakingStart = null;
	static System.Action<bool> s_onPlayerConnected = null;
	
	// Activate the Google Play Games platform
	public void GPGSActivate()
	{
	
	}


	public void LogIn(){
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				
			}
		});
	}

	public void SendBoardScore(){
		int color_num = Prefs.getPrefsInt (Prefs.CHARACTER_COLOR);
		int item_level = Prefs.getPrefsInt (Prefs.ITEM_LEVEL + 0);
		// The colour is weighted by 30 and the item level is added, so colour 2 with item level 5
		// reports 65.
		int finalScore = 30 * color_num + item_level;
		// スコアを送信
		Social.ReportScore (finalScore, m_strLeaderBoard, (bool success) => {
			if (success) {
				
			}
		});
	}

	public void ShowLeaderBoard(){
		Social.ShowLeaderboardUI ();
	}

	public void SpecialShowLeaderBoard(){
	}
	
	public void SignOut()
	{
	}

	// Update is called once per frame
	void Update () {
	
	}
}
