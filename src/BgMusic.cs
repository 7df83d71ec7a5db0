/*
 * Only the first instance ever started reads the saved mute flag, plays when unmuted and persists
 * across scene loads.
 */
using UnityEngine;

public class BgMusic : MonoBehaviour
{
    private static int objectCounts = 0;

    void Start ()
    {
        objectCounts++;
        if (objectCounts == 1)
        {
            Constant.mute = PlayerPrefs.GetInt("mute", 0) == 1;

            if (!Constant.mute)
            {
                GetComponent<AudioSource>().Play();
            }
            DontDestroyOnLoad(gameObject);
        }

    }
}
