/*
 * Acts as a bonus pickup worth a random one to five balls: Start picks the value and tints the
 * Image with the matching colour, Update keeps the child Text showing it, and touching an object
 * tagged "Head" passes the value to Head.addingBalls and destroys the pickup.
 */
using UnityEngine;
using UnityEngine.UI;
public class BonesScript : MonoBehaviour
{    
    public int numberofBalltoIncriment;
    public Text NumberOFBalls;
    Image _image;
    [SerializeField]
    Color[] _bounesColor;
  
    void Start () 
    {
        _image = this.gameObject.GetComponent<Image>();
        // The integer Random.Range excludes its upper bound, so the value is 1 to 5 and picks
        // _bounesColor[value-1], which therefore needs five entries.
        numberofBalltoIncriment=UnityEngine.Random.Range(1,6);
        NumberOFBalls=this.gameObject.transform.GetChild(0).GetComponent<Text>();
        if(numberofBalltoIncriment==1)
        {
           _image.color = _bounesColor[0];
        }
        else if(numberofBalltoIncriment==2)
        {
            _image.color=_bounesColor[1];
        }
        else if(numberofBalltoIncriment==3)
        {
            _image.color = _bounesColor[2];
        }
        else if(numberofBalltoIncriment==4)
        {
            _image.color = _bounesColor[3];
        }
        else if(numberofBalltoIncriment==5)
        {
            _image.color = _bounesColor[4];
        }
    }
  
    void Update () 
   
    {
        if(GameObject.Find("GameManger").GetComponent<Manger>().stop_or_play)
        {

        }
        NumberOFBalls.text=numberofBalltoIncriment.ToString();

    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Head")
        {
            other.gameObject.GetComponent<Head>().addingBalls(numberofBalltoIncriment);
            Destroy(this.gameObject);
        }
    }
}
