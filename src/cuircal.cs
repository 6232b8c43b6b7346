using UnityEngine;

/// <summary>
/// Ball of the chain: Head.addingBalls sets Head to what it follows, the head or the ball before it.
/// </summary>
public class cuircal : MonoBehaviour
{
    public Transform Head;
    [SerializeField]float ypos;

    void Update()
    {
        // Sits 0.5 units below what it follows each frame, keeping its x.
        ypos=Head.position.y;
        ypos=ypos-0.5f;
        this.gameObject.transform.position=new Vector2 (Head.position.x,ypos);
    }
}
