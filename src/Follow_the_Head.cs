/*
 * Keeps this object 0.4 units above the object named "Head" every frame, matching its x, so that
 * object must exist when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Follow_the_Head : MonoBehaviour
{
    [SerializeField]GameObject Head;
    [SerializeField]float ypos;
    void Start()
    {
        Head= GameObject.Find("Head");

    }

    void Update()
    {
        ypos=Head.transform.position.y;
        ypos=ypos+0.4f;
        this.gameObject.transform.position=new Vector2 (Head.transform.position.x,ypos);
        
    }
}
