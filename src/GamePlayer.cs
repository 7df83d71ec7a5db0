using UnityEngine;

public class GamePlayer : MonoBehaviour
{
    public bool isGameStart;
    public bool isFireEnable;
}
