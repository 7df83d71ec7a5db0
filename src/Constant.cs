/*
 * Holds static game state and settings shared across scenes, plus helpers for a manual pause and
 * for counting text up or down. pauseResumeGame flips the pause flag and sets GAME_TIMESCALE to 0
 * or 1. _sync gives callers a coroutine to yield on that finishes once the timescale is back to 1.
 * It returns null when the game is not paused or the behaviour's object is inactive.
 */
using UnityEngine;
using System.Collections;
using System;

public class Constant
{
	public static int HealthDelta = 3;
	public static int GAME_TIMESCALE = 1;
	public static string ScoreKey = "pScore";
	public static string TutorialPlayed = "TutorialPlayed";
	public static bool isPausedVar = false;
	public static String Current_Scene = scene.Main_Menu_Scene;
	public static int BarValue = 8;
	/// <summary>
	/// Starts at BarValue, 8, so the first number written on a recycled row is 8.
	/// </summary>
	public static int barNumber = BarValue;
	public static int consectiveEnemyCount = 0;
	public static int howtoTaped = 0;
	public static string howtoTaped_ID = "howtoplay";

    public static bool gamePlayerSpriteChanged = false;
    public static bool firstStart  ;
    public static bool isFirstTime ;
	public static int sessionCount = 0;
    public static string NO_OF_TIMES_ENEMY_DESTROY_KEY = "enemyDestroy";
    public static string NO_OF_TIMES_PLAYER_DESTROY_KEY = "playerDestroy";
    public static string NO_OF_TIMES_HEALTH_COLLECTED_KEY = "healthCollect";
    public static bool gameInPauseState;
    public static int ColorNumber = 0;
    public static bool isLoginScreenShow = false;
    public static  int score = 0;
	public static bool mute = false;
	public static Coroutine _sync(MonoBehaviour onBehaviour)
	{
		if (GAME_TIMESCALE == 1){
			return null ;
		}
		if (!onBehaviour.gameObject.activeSelf){
			return null ;
		}
		return  onBehaviour.StartCoroutine(PauseRoutine());
	}
	
	public static IEnumerator PauseRoutine(){
		// Polls each fixed-update step until unpaused, then waits for the end of the frame before
		// finishing.
		while (GAME_TIMESCALE != 1){
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForEndOfFrame();
	}
	
	public static bool pauseResumeGame ()
	{
		isPausedVar = !isPausedVar;
		GAME_TIMESCALE = isPausedVar ? 0 : 1;
		return isPausedVar;
	}
	
	
	public static void AnimateText (MonoBehaviour mono, TextMesh txt, int from, int to, float time)
	{
		mono.StartCoroutine(animateTextCoroutine (txt, from, to, time));
	}
	
	/// <summary>
	/// Counts at (to - from) / time per second, so 0 to 100 over 2 seconds counts 50 per second.
	/// Text is written after each yield and forced to exactly to at the end. When from equals to,
	/// neither loop runs.
	/// </summary>
	static IEnumerator animateTextCoroutine(TextMesh txt,float from,float to,float time){
		float speed=(to-from)/time;
		if (speed>0){
			while (from<to){
				from+=speed*Time.deltaTime;
				yield return null;
				txt.text=((int)from)+"";
			}
		}else{
			while (from>to){
				from+=speed*Time.deltaTime;
				yield return null;
				txt.text=((int)from)+"";
			}
		}
		
		txt.text=((int)to)+"";
	}
	
	public class scene {
	  public const String Game_Play_Scene="GamePlayScene";
	  public const String Main_Menu_Scene="MainMenu";
	  public const String Game_Over="GameOver";
	  public const String Tutorial_Scene="TutorialScene";
	}
	
}
