/*
 * Ends the run when a GamePlayer enters this trigger. It pauses game logic, stops the bar scroll
 * and plays the over sound, then loads the game-over scene half a second later.
 */
using UnityEngine;
using System.Collections;

public class BottomLine : MonoBehaviour
{
    float zOffset = 0.01f;
    public HUD mHud;
    public BarControler barController;

    void Start() {

	}
	
	void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z+zOffset);
        // The z offset alternates between +0.01 and -0.01, so the object returns to its z every
        // two frames.
        zOffset *= -1;
        rigidbody.WakeUp();
    }

    void OnTriggerEnter(Collider collider)
    {
        GamePlayer player = collider.gameObject.GetComponent<GamePlayer>();
        if (player != null)
        {
             StartCoroutine(over());
        }
    }

    IEnumerator over()
    {
        Constant.gameInPauseState = true;
        barController.stopMovingParallex();
        GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().OverSound();
        yield return new WaitForSeconds(0.5f);
        Screens.gotoScreen(Constant.scene.Game_Over);
    }
}
