using UnityEngine;

/// <summary>
/// Every sound plays only while Constant.mute is false; indexes refer to SoundsArray slots set in
/// the inspector, and a missing slot throws.
/// </summary>
public class SoundManager : MonoBehaviour {
	public AudioSource[] SoundsArray;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//firing sound
	public void FiringrSound() {
		if(!Constant.mute){
		SoundsArray [0].Play ();
		}
	}

	//enemy fire sound
	public void EnemyFireSound() {
		if(!Constant.mute) {
		SoundsArray [1].Play ();
		}
	}
	//enemy destroyed sound
	public void DestroyEnemy() {
		if(!Constant.mute) {
		SoundsArray [3].Play ();
		}
	}
	/// <summary>
	/// Slot 2 is shared with RotateSound, and slot 3 with DestroyEnemy and CollectSound.
	/// </summary>
	public void OverSound() {
		if(!Constant.mute) {
		SoundsArray [2].Play ();
		}
	}
	//rotate sound
	public void RotateSound() {
		if(!Constant.mute) {
		SoundsArray [2].Play ();
		}
	}
		//collect sound
	public void CollectSound() {
		if(!Constant.mute) {
		SoundsArray [3].Play ();
		}
	}
}
