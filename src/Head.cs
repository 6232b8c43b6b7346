/*
 * Drives the player head and the chain of balls behind it. addingBalls instantiates balls and
 * points each one's cuircal.Head at the one before it, so listofballs runs from the head outward,
 * while destoryballs removes from the tail and counts score. Update applies the chosen face
 * sprite, runs particles outside play, times the shield, raises game over through Manger when no
 * balls remain, and moves the head to the touch x. ButtonSciptr.retry resets these public fields
 * for a new round.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Head : MonoBehaviour
{ 
        public List<GameObject> listofballs;
        [SerializeField] GameObject ballperfabe;
        public int numOfball;
        [SerializeField] Text _headText;
        float move;
        public Rigidbody2D _rigidbody2D;
        public bool shiled;
        float shiled_Timer;
        [SerializeField] Image Shiled_image;
        public int score;
        public Text _score_text;
        Rect panalerect;
         [SerializeField]public ParticleSystem _particalesystem;
        Manger _gameManger;
        bool fristbool;
        [SerializeField] Sprite[] face;
        public bool firstgameOver;
  
    void Start()
    {
         _gameManger=GameObject.Find("GameManger").GetComponent<Manger>();
        _particalesystem.Stop();
        _particalesystem.gameObject.SetActive(false);
        numOfball=0;
        listofballs = new List<GameObject>();
        _rigidbody2D=this.gameObject.GetComponent<Rigidbody2D>();
        // Every round starts with four balls; the head text then reads 5, since it adds one for
        // the head.
        addingBalls(4);
        for(int i=1;i<13;i++)
        {
            if (_gameManger._face==i)
            {
            this.gameObject.GetComponent<SpriteRenderer>().sprite=face[i-1];
            this.gameObject.GetComponent<SpriteRenderer>().color=Color.white;
            }
        }
    }

    void Update()
    {
      if(!GameObject.Find("GameManger").GetComponent<Manger>().firstboolforchangeface)
       {
            for(int i=1;i<13;i++)
            {
                if (_gameManger._face==i)
                {
                this.gameObject.GetComponent<SpriteRenderer>().sprite=face[i-1];
                this.gameObject.GetComponent<SpriteRenderer>().color=Color.white;
                print("faceChange");   
                }
            }
        }
        // Particles stop only while Manger is both playing and in state 1; pause, home and game
        // over turn them on.
        if(_gameManger.stop_or_play && _gameManger.States==1)
        {
            _particalesystem.Stop();
        }
        else
        {
            _particalesystem.gameObject.SetActive(true);
            _particalesystem.Play();
        }
        
        _score_text.text="Score :    "+score.ToString();
        if(shiled)
        {
            // The shield lasts until its timer passes 3 seconds, then the timer restarts at 0 for
            // the next use.
            shiled_Timer+=Time.deltaTime;
            if(shiled_Timer>3.0f)
            {
                shiled_Timer=0;
                shiled=false;
            }
        }
        // firstgameOver makes this fire once per round; without it state 2 would be set every
        // frame, and retry clears it.
        if(numOfball<=0 && !firstgameOver)
        {
            this.gameObject.GetComponent<SpriteRenderer>().enabled=false;
            
            GameObject.Find("GameManger").GetComponent<Manger>().States=2;
            firstgameOver=true;
        }

        _headText.text=(numOfball+1).ToString();
        if (Input.touchCount>0)
        {
            Touch touch = Input.GetTouch(0);
            // Touches over UI elements are ignored so buttons don't also move the head.
            if(EventSystem.current.IsPointerOverGameObject(touch.fingerId))
            {
                return;
            }
            if(touch.phase== TouchPhase.Stationary || touch.phase==TouchPhase.Moved)
            {
                
                Vector2 touchPosition=Camera.main.ScreenToWorldPoint(touch.position);
                Vector3 headPos =  new Vector3(touchPosition.x, -2,this.transform.position.z);
                // Vector3.Lerp clamps t to 1, so with 2 the head jumps straight to the touch x at
                // y -2.
                this.transform.position=Vector3.Lerp(this.transform.position,headPos,2);
                 
            }
        }
    

    }
    public void addingBalls(int numberofBalls)
    {
        for(int i=0;i<numberofBalls;i++)
        {
            GameObject newBall = Instantiate(ballperfabe);
            // The first ball follows the head transform and each later one follows the previous
            // ball; names are 1-based positions.
            if(numOfball==0)
            {
                newBall.GetComponent<cuircal>().Head=this.gameObject.transform;
                listofballs.Add(newBall);
                numOfball ++;
                newBall.name=numOfball.ToString();
            }
            else
            {
                newBall.GetComponent<cuircal>().Head=listofballs[numOfball-1].transform;
                listofballs.Add(newBall);
                numOfball ++;
                newBall.name=numOfball.ToString();
            }
        }
    }
    /// <summary>
    /// Does nothing while shielded; otherwise removes up to number_of_balls from the end. Example:
    /// five balls and destoryballs(7) leave none and add 5 to score, since the last two passes find
    /// numOfball at 0.
    /// </summary>
    public void destoryballs(int number_of_balls)
  {
      if(!shiled)
      {
            for(int i=0;i<number_of_balls;i++)
            {
                _particalesystem.gameObject.SetActive(true);
                if(numOfball>0)
                {
                    Destroy(listofballs[numOfball-1]);
                    listofballs.Remove(listofballs[numOfball-1]);
                    numOfball=numOfball-1;
                    score++;
                }
            }
      }
  }
    private void FixedUpdate()
    {
        
    }
}
