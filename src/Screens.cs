using UnityEngine;

public class Screens
{
    public static void gotoScreen (string screenName)
    {
        Application.LoadLevel (screenName);
    }
}
