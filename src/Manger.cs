/*
 * Holds shared game state and switches canvases from States: -1 home (canvas 3), 0 pause overlay
 * (canvas 1), 1 play (canvas 0), 2 game over (canvas 2) and 3 store (canvas 4), so _canveses needs
 * five entries. Other scripts write States and stop_or_play, and Update reacts each frame; it also
 * ramps speed, copies "facenum" into _face, shows the shield count and hides the two ad buttons
 * when "adss" is "noads". In state 2 it shows an ad and saves results once per game.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manger : MonoBehaviour
{
    public bool stop_or_play;
    public int Shiled_i_have;
    public Text Shiled_text;
    public bool saving_data;
    public float speed;
    public int States;
    public int min;
    public int max;
    float timer_of_resume;
    [SerializeField] Canvas[] _canveses;
    public Text Readtimer;
    private int Timer;
    [SerializeField]float speedTimer;
    [SerializeField]GameObject[] _Button;
    float gameOverTimer;
    public int _face;

    public bool firstboolforchangeface;
    void Start()
    {
        _canveses[1].enabled=false;
        States=-1;
        timer_of_resume=4;
        _face=PlayerPrefs.GetInt("facenum");
        
    }

    // Update is called once per frame
    void Update()
    {
        _face=PlayerPrefs.GetInt("facenum");
        // Speed climbs 0.5 every 30 seconds in any state until it reaches 5; from 3.0 that takes
        // four steps, 120 seconds.
        if(speed<5.0f)
        {
            speedTimer+=Time.deltaTime;
            if(speedTimer>30.0f)
            {
                speed+=0.5f;
                speedTimer=0f;
            }
        }
        if(PlayerPrefs.GetString("adss")=="noads")
        {
            _Button[0].SetActive(false);
            _Button[1].SetActive(false);
        }
        Shiled_text.text=PlayerPrefs.GetInt("shiled").ToString();
        // The cast truncates, so 3.7 seconds left shows as 3.
        Timer=(int)timer_of_resume;
        Readtimer.text=Timer.ToString();
        if(States==-1)
        {
            _canveses[3].enabled=true;
            _canveses[0].enabled=false;
            _canveses[1].enabled=false;
            _canveses[2].enabled=false;
            _canveses[4].enabled=false;
        }
        if(States==0)
        {
            _canveses[1].enabled=true;
            stop_or_play=false;
        }
        if(States==1)
        {
           
            _canveses[0].enabled=true;
            _canveses[3].enabled=false;
            _canveses[2].enabled=false;
            _canveses[4].enabled=false;
            // Pause leaves canvas 1 enabled, so after Resume sets state 1 the countdown runs from
            // 4 and play resumes once it drops below 1, about three seconds later; Play from home
            // has canvas 1 off and starts at once.
            if(_canveses[1].enabled)
            {
                timer_of_resume-=Time.deltaTime;
                if(timer_of_resume<1)
                {
                    _canveses[1].enabled=false;
                    stop_or_play=true;
                    Readtimer.enabled=false;
                    timer_of_resume=4;
                }
            }
        }
        if(States==2)
        {
            stop_or_play=false;
            gameOverTimer+=Time.deltaTime;
            // The game-over canvas waits half a second after state 2.
            if(gameOverTimer>.5)
            {   
                _canveses[0].enabled=false;
                _canveses[1].enabled=false;
                _canveses[2].enabled=true;
                _canveses[3].enabled=false;
                _canveses[4].enabled=false;
                // Saving_data makes the ad and these writes happen once per game even though this
                // block runs every frame.
                if(!saving_data)
                {
                    // A loaded rewarded video takes precedence; otherwise the full-screen ad is
                    // shown.
                    if(GameObject.Find("Admanger").GetComponent<Admanger>().reward != null && GameObject.Find("Admanger").GetComponent<Admanger>().reward.IsLoaded())
                    {
                       GameObject.Find("Admanger").GetComponent<Admanger>().showVidoAds();
                    }
                    else
                    {
                       GameObject.Find("Admanger").GetComponent<Admanger>().showfullads();
                    }
                    PlayerPrefs.SetInt("shiled",Shiled_i_have);
                    // gamecount is what FaceManger spends to unlock faces.
                    PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")+1);
                    if(GameObject.Find("Head").GetComponent<Head>().score > PlayerPrefs.GetInt("bestscore"))
                    {
                    PlayerPrefs.SetInt("bestscore",GameObject.Find("Head").GetComponent<Head>().score);
                    }
                    saving_data=true;
                }
            }

        }
        if(States==3)
        {
            _canveses[0].enabled=false;
            _canveses[1].enabled=false;
            _canveses[2].enabled=false;
            _canveses[3].enabled=false;
            _canveses[4].enabled=true;
        }

    
    }
   
    public void openStore()
    {
        States=3;
    }
    
}
