using UnityEngine;

public class HealthDrop : MonoBehaviour
{
}
