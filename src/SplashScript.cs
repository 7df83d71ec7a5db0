using UnityEngine;

public class SplashScript : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				// Invoke looks the method up by name, so renaming loadScene silently stops the
				// scene change.
				Invoke ("loadScene", 1);
		}

		
		// Update is called once per frame
		void Update ()
		{
		Debug.Log (Time.timeScale);
		}

		void loadScene ()
		{
				Screens.gotoScreen (Constant.scene.Main_Menu_Scene);
		}
}
