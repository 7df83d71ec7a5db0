using UnityEngine;

/// <summary>
/// Moves its object sideways each frame at speed; ChangeDirection turns it the other way.
/// </summary>
public class GameplayController : MonoBehaviour
{
    public float speed;
    int direction = 1;

    void Update ()
    {
        transform.Translate(Vector3.right * direction * speed * Time.deltaTime);
    }

    public void ChangeDirection ()
    {
        direction = -direction;
    }
}
