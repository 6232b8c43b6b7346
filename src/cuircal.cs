using UnityEngine;

/// <summary>
/// Ball of the chain: Head.addingBalls sets Head to what it follows, the head or the ball before it.
/// </summary>
public class cuircal : MonoBehaviour
{
    public Transform Head;

    void Update()
    {
        // Sits 0.5 units below what it follows each frame, keeping its x.
        transform.position=new Vector2(Head.position.x,Head.position.y-0.5f);
    }
}
