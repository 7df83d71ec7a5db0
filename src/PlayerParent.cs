using UnityEngine;

public class PlayerParent : MonoBehaviour
{
}
