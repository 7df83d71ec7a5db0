using UnityEngine;

public class PreferencesManager
{
    public static int getAchievementProgress (string key)
    {
        return PlayerPrefs.GetInt (key, 0);
    }

    public static void setAchievementProgress (string key, int value)
    {
        PlayerPrefs.SetInt (key, value);
    }
}
