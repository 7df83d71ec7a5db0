/*
 * Forwards a left-button press to the player's direction change, ignored while the game is paused.
 */
using UnityEngine;

public class Controls : MonoBehaviour
{
    public GameplayController player;
	void Start () {
        
	}

    public void MoveLeftPressed()
    {
        if (!Constant.gameInPauseState) {
            player.ChangeDirection ();
        }
    }
}
