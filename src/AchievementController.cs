/*
 * Wraps Unity's Social API with Google Play Games as the backend so the game can sign in, unlock
 * tiered achievements, post a leaderboard score and show the platform screens. Start activates
 * Play Games and keeps this object across scene loads, and every static method below relies on
 * that having run first. Reporting methods do nothing unless Social.localUser.authenticated is
 * true, so SignIn must succeed before unlocks or scores are sent. Each UnlockAchievementsFor
 * method turns a count into every tier reached and sends each one through UnlockAchievement.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
        
public class AchievementController : MonoBehaviour
{

    /// <summary>
    /// saveLeaderboard and DisplayLeaderboard both use this identifier, so they address the same
    /// board.
    /// </summary>
    private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
    /// <summary>
    /// The achievement identifiers fall into four families, and each family is reported in tiers by
    /// one of the UnlockAchievementsFor methods below.
    /// </summary>
    public const string A_TWENTY_SCORE =    "YOUR_ACHIEVEMENT_ID_TWENTY_SCORE";
  	public const string A_FIFTY_SCORE = "YOUR_ACHIEVEMENT_ID_FIFTY_SCORE";
	public const string A_HUNDRED_SCORE = "YOUR_ACHIEVEMENT_ID_HUNDRED_SCORE";
	public const string A_TWOHUNDRED_SCORE = "YOUR_ACHIEVEMENT_ID_TWOHUNDRED_SCORE";
	public const string A_FIVEHUNDRED_SCORE = "YOUR_ACHIEVEMENT_ID_FIVEHUNDRED_SCORE";
	public const string A_TEN_ENEMY_DESTROY = "YOUR_ACHIEVEMENT_ID_TEN_ENEMY_DESTROY";
	public const string A_FIFTY_ENEMY_DESTROY = "YOUR_ACHIEVEMENT_ID_FIFTY_ENEMY_DESTROY";
	public const string A_FIVEHUNDRED_ENEMY_DESTROY = "YOUR_ACHIEVEMENT_ID_FIVEHUNDRED_ENEMY_DESTROY";
	public const string A_FIVE_PLAYER_DESTROY = "YOUR_ACHIEVEMENT_ID_FIVE_PLAYER_DESTROY";
	public const string A_FIFTY_PLAYER_DESTROY = "YOUR_ACHIEVEMENT_ID_FIFTY_PLAYER_DESTROY";
	public const string A_HUNDRED_PLAYER_DESTROY = "YOUR_ACHIEVEMENT_ID_HUNDRED_PLAYER_DESTROY";
	public const string A_TEN_HEALTH_COLLECTED =		"YOUR_ACHIEVEMENT_ID_TEN_HEALTH_COLLECTED";
	public const string A_FIFTY_HEALTH_COLLECTED = "YOUR_ACHIEVEMENT_ID_FIFTY_HEALTH_COLLECTED";
	public const string A_HUNDRED_HEALTH_COLLECTED =	"YOUR_ACHIEVEMENT_ID_HUNDRED_HEALTH_COLLECTED";
	public const string A_FIVEHUNDRED_HEALTH_COLLECTED = "YOUR_ACHIEVEMENT_ID_FIVEHUNDRED_HEALTH_COLLECTED";

	private static AchievementController instance;

    /// <summary>
    /// Called on game start
    /// </summary>
    void Start()
    {
    	instance = this;
		DontDestroyOnLoad (gameObject);
        // Activate makes Play Games the Social.Active implementation; the Social calls in this
        // class and the cast in DisplayLeaderboard depend on it.
        PlayGamesPlatform.Activate();
    }
    
    /// <summary>
    /// Log the player in
    /// </summary>
    public static void SignIn() {
	
	try {
			Debug.Log("SignIn");
		   // Authentication is asynchronous; the callback runs whether or not it succeeded, and
		   // achievements are loaded only after a success.
		   Social.localUser.Authenticate(delegate(bool success) {
		         // A failed sign-in ends here without a log line, and the later reporting calls
		         // then skip their work because the user is not authenticated.
		         if (!success) return;
		         Debug.Log("Authenticated");  
		         // Request loaded achievements, and register a callback for processing them
		         Social.LoadAchievements(delegate(IAchievement[] achievements) {
		             // The loaded array is only counted and logged; nothing is stored, so the
		             // result has no effect on later calls.
		             if (achievements.Length > 0) {
		                 Debug.Log("Got " + achievements.Length + " achievement instances");
		                 Debug.Log("My achievements:\n");
		             } else {
		                 Debug.Log("No achievements returned");
		             }
		         });
		   });		
	 } catch (UnityException e) {
			Debug.Log("achievements unlock error");     
	}


    }
    
    /// <summary>
    /// Add an achievement unlock
    /// </summary>
    /// <param name="id">The achievement internal id</param>
    public static void UnlockAchievement(string id) {
    try {
       // When the user is not signed in the call is dropped, and this class does not retry it
       // later.
       if(Social.localUser.authenticated){
       			// A progress of 100 marks the achievement as fully unlocked; the outcome arrives
       			// in the callback after this method has returned.
       			Social.ReportProgress(id,
	                       100, (bool success) => {
	                       if (success) {
				            Debug.Log("UnlockAchievement");
       				} else {
				            Debug.Log("UnlockAchievementfailed");
       				}
       			});
       				
	   		}
         } catch (UnityException e) {
		Debug.Log("achievements unlock error");     
		}

    }
    
    /// <summary>
    /// Sends the same 100 percent progress as UnlockAchievement, so the achievement is unlocked in
    /// a single call rather than in steps.
    /// </summary>
    public static void UnlockIncrementalAchievementConsective(string id) {
    try {    
       if(Social.localUser.authenticated){    
	        Social.ReportProgress(id,
	                       100, (bool success) => {
	                       if (success) {
	                       		 Debug.Log("UnlockAchievement");
	                       } else {
	                       		 Debug.Log("UnlockAchievementfailed");
	                       }
  	  });
  	}  
  	  				 } catch (UnityException e) {
    	Debug.Log("achievements unlock error");     
		}      
    
    }

    /// <summary>
    /// Report the score to the leaderboard
    /// </summary>
    public static void saveLeaderboard(int score) {
     // As with the unlock methods, a score from a signed-out player is not sent.
     if(Social.localUser.authenticated){
        Social.ReportScore(score,LEADERBOARD_ID,(bool success) => {
                       if (success) {
                       			 Debug.Log("SaveLeaderboard");
                       } else {
                     			 Debug.Log("SaveLeaderboardfailed");
                       }
        	});
        	}
    }

    /// <summary>
    /// Show the leaderbaord UI
    /// </summary>
    public static void DisplayLeaderboard() {
	 		// The cast below works only when Play Games is the active social platform, which Start
	 		// sets up through Activate; otherwise it throws InvalidCastException.
	 		Debug.Log("DisplayLeaderboard");
            ((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(LEADERBOARD_ID);        
    }
    
    /// <summary>
    /// Show the achievments UI
    /// </summary>
    public static void DisplayAchievement() {
    	 Social.ShowAchievementsUI();
    }
    
    /// <summary>
    /// Returns true if the player is logged in
    /// </summary>
    public static bool IsLoggedIn() {
          // When the user is signed in, this check also starts an asynchronous achievement load
          // that only logs the count.
          if(Social.localUser.authenticated){
		         Social.LoadAchievements(delegate(IAchievement[] achievements) {
		             if (achievements.Length > 0) {
		                 Debug.Log("Got " + achievements.Length + " achievement instances");
		                 Debug.Log("My achievements:\n");
		             } else {
		                 Debug.Log("No achievements returned");
		             }
		         });
		   }  
	   // The load callback may not have run yet, so the return value reflects only the sign-in
	   // state.
	   return Social.localUser.authenticated;    
    }
    
    /// <summary>
    /// Add the symetric incremental score achievements
    /// </summary>
    /// <param name="score">The score</param>
    public static void UnlockAchievementsForScore(int score) {
	// The branches go from the highest tier down, so a score reports its own tier and every lower
	// one. For example, 230 passes the 200 test and reports the 200, 100, 50 and 20 achievements.
	// Below 20 nothing is reported, and every call sends all reached tiers again.
	if (score >= 500) {
	     UnlockAchievement (A_FIVEHUNDRED_SCORE);
	     UnlockAchievement (A_TWOHUNDRED_SCORE);
	     UnlockAchievement (A_HUNDRED_SCORE);
	     UnlockAchievement (A_FIFTY_SCORE);
	     UnlockAchievement (A_TWENTY_SCORE);
	 	}
	else if (score >= 200) {
	     UnlockAchievement (A_TWOHUNDRED_SCORE);
	     UnlockAchievement (A_HUNDRED_SCORE);
	     UnlockAchievement (A_FIFTY_SCORE);
	     UnlockAchievement (A_TWENTY_SCORE);
	 	}
	else if (score >= 100) {
	     UnlockAchievement (A_HUNDRED_SCORE);
	     UnlockAchievement (A_FIFTY_SCORE);
	     UnlockAchievement (A_TWENTY_SCORE);
	 	 }
	else if (score >= 50) {
	     UnlockAchievement (A_FIFTY_SCORE);
	     UnlockAchievement (A_TWENTY_SCORE);
	 	}
	else if (score >= 20) {
	     UnlockAchievement (A_TWENTY_SCORE);
	 	}
	}
	
	/// <summary>
	/// Enemy tiers are 10, 50 and 500; 60 reports the 50 and 10 achievements, and 499 still stops
	/// at the 50 tier.
	/// </summary>
	public static void UnlockAchievementsForEnemyDestroy(int value) {
	if (value >= 500) {
	     UnlockAchievement (A_FIVEHUNDRED_ENEMY_DESTROY);
	     UnlockAchievement (A_FIFTY_ENEMY_DESTROY);
	     UnlockAchievement (A_TEN_ENEMY_DESTROY);
	 	}
	else if (value >= 50) {
	     UnlockAchievement (A_FIFTY_ENEMY_DESTROY);
	     UnlockAchievement (A_TEN_ENEMY_DESTROY);
	 	}
	else if (value >= 10) {
	     UnlockAchievement (A_TEN_ENEMY_DESTROY);
	 	}
	}

	/// <summary>
	/// Player-destroy tiers are 5, 50 and 100; a value under 5 reports nothing.
	/// </summary>
	public static void UnlockAchievementsForPlayerDestroy(int value) {
	if (value >= 100) {
	     UnlockAchievement (A_HUNDRED_PLAYER_DESTROY);
	     UnlockAchievement (A_FIFTY_PLAYER_DESTROY);
	     UnlockAchievement (A_FIVE_PLAYER_DESTROY);
	 	}
	else if (value >= 50) {
	     UnlockAchievement (A_FIFTY_PLAYER_DESTROY);
	     UnlockAchievement (A_FIVE_PLAYER_DESTROY);
	 	}
	else if (value >= 5) {
	     UnlockAchievement (A_FIVE_PLAYER_DESTROY);
	 	}
	}
	
	/// <summary>
	/// Health tiers are 10, 50, 100 and 500 and add up the same way; 100 reports the 100, 50 and 10
	/// achievements.
	/// </summary>
	public static void UnlockAchievementsForCollectHealth(int value) {
	if (value >= 500) {
	     UnlockAchievement (A_FIVEHUNDRED_HEALTH_COLLECTED);
	     UnlockAchievement (A_HUNDRED_HEALTH_COLLECTED);
	     UnlockAchievement (A_FIFTY_HEALTH_COLLECTED);
	     UnlockAchievement (A_TEN_HEALTH_COLLECTED);
	 	}
	else if (value >= 100) {
	     UnlockAchievement (A_HUNDRED_HEALTH_COLLECTED);
	     UnlockAchievement (A_FIFTY_HEALTH_COLLECTED);
	     UnlockAchievement (A_TEN_HEALTH_COLLECTED);
	 	}
	else if (value >= 50) {
	     UnlockAchievement (A_FIFTY_HEALTH_COLLECTED);
	     UnlockAchievement (A_TEN_HEALTH_COLLECTED);
	 	}
	else if (value >= 10) {
	     UnlockAchievement (A_TEN_HEALTH_COLLECTED);
	 	}
	}    
}
