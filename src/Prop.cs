/*
 * Drives one enemy: it picks a random sprite, moves down each frame, fires a pair of shots every
 * 45 active frames, and is destroyed once it falls below MaxY. updateHealth lowers health and
 * starts a hit tint that fireHitEffect clears after 20 frames. At zero health a coroutine stops
 * firing, disables the collider, plays the blast, waits 0.3 seconds, drops a health pickup, adds
 * one to the stored enemy-destroy count and destroys the object. Movement and firing stop while
 * either pause flag in Constant is set.
 */
using UnityEngine;
using System.Collections;

public class Prop : MonoBehaviour {

public float speed;
public float MaxY;
public int EnemyHealth;
public FireEnemy fire;
private bool isFiringEnable = true;
public HealthDrop healthDrop;
public GameObject crash;
int index = 0;

private bool isFireEffect = false;
private int firHitIndex = 0;
public Color HitEffectColor;

void Start() {
		// Integer Random.Range excludes its upper bound, so enemyVar is 0 to 3.
		int enemyVar = Random.Range(0,4);
		if(enemyVar==0) {
			transform.GetComponent<tk2dSprite>().SetSprite("Untitled-11");
		} else if(enemyVar==1) {
			transform.GetComponent<tk2dSprite>().SetSprite("Untitled-12");
		} else if(enemyVar==2) {
			transform.GetComponent<tk2dSprite>().SetSprite("Untitled-13");
		} else if(enemyVar==3) {
			transform.GetComponent<tk2dSprite>().SetSprite("Untitled-11");
		}
	}


void Update () {
	if(!Constant.isPausedVar){
		if(Constant.gameInPauseState) {
		   transform.Translate(Vector3.down * Time.deltaTime * 0f);
		} else {
				if(isFiringEnable) {
				index = index + 1;
				// The counter is per frame, so the fire rate follows the frame rate; at 60 frames
				// per second a pair fires every 0.75 seconds.
				if((index%45)==0) {
					GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().EnemyFireSound();
				spawnFire(transform.position,30);
				spawnFire(transform.position,-30);				
				}
				}
				transform.Translate(Vector3.down * Time.deltaTime * speed);			
				if(isFireEffect) {
				fireHitEffect();
				}
		    	if (transform.position.y < MaxY) {
		        	Destroy (gameObject);

		    }
		   }
		}
	}	 

 private void fireHitEffect() {
 	gameObject.GetComponent<FadeInAndOutAnimation_Tk2dSprite>().enabled = true;
 	gameObject.GetComponent<tk2dSprite>().color = HitEffectColor;
 	firHitIndex = firHitIndex + 1;
	 // A new hit during the tint does not reset firHitIndex, so the tint still clears on the next
	 // multiple of 20.
	 if((firHitIndex%20)==0) {
		 	isFireEffect = false;
			firHitIndex = 0;
			gameObject.GetComponent<FadeInAndOutAnimation_Tk2dSprite>().setOrignal();
 			gameObject.GetComponent<FadeInAndOutAnimation_Tk2dSprite>().enabled = false;
 	}
 }

  public void updateHealth(int delta) {
  	   isFireEffect = true;
  	   EnemyHealth = EnemyHealth - delta;
	   if(EnemyHealth<=0) {
  	   	BlastAnim();
  	   }
 }
 private void BlastAnim() {
 	StartCoroutine(playBlastAnimation());
 }

 private IEnumerator playBlastAnimation() {
	  	isFireEffect = false;
	  	isFiringEnable = false;
 		// The collider is turned off first so the dying enemy stops registering collisions during
 		// the 0.3 second wait.
 		gameObject.transform.collider.enabled = false;
		GetComponentInChildren<tk2dSpriteAnimator>().Play();
		 GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().DestroyEnemy();
		crash.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		spawnHealthDrop();
		PreferencesManager.setAchievementProgress(Constant.NO_OF_TIMES_ENEMY_DESTROY_KEY,PreferencesManager.getAchievementProgress(Constant.NO_OF_TIMES_ENEMY_DESTROY_KEY)+1);
		Destroy (gameObject);
 	}

 public void setSpeed(int score) {
 		// Speed rises by twice the score; speed 100 with score 5 becomes 110.
 		speed = speed + (score*2);
 }

 
	void OnTriggerEnter(Collider collider) {

	}
	
	public void spawnFire(Vector3 pos,float XDelta) {
		FireEnemy obj = (FireEnemy) Instantiate(fire);
		// Each shot appears 30 units below the enemy, shifted sideways by XDelta and one unit
		// further along z.
		obj.transform.position = new Vector3(pos.x+XDelta,pos.y-30,pos.z+1);
	}

	
	public void spawnHealthDrop() {
		HealthDrop obj = (HealthDrop) Instantiate(healthDrop);
		obj.transform.position = transform.position;
	}	 
}
