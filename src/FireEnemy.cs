using UnityEngine;

public class FireEnemy : MonoBehaviour
{
}
