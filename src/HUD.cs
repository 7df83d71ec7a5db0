using UnityEngine;

public class HUD : MonoBehaviour
{
}
