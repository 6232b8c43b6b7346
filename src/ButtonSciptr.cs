/*
 * Holds the UI button handlers, most of which drive the game through the Manger on "GameManger" by
 * setting its States value and flags, which Manger's Update turns into canvas changes. Play and
 * Resume set state 1, Pause sets 0, storetohhome sets -1, and retry rebuilds a fresh round on the
 * Head; the rest open outside pages, quit, toggle the help image or spend a stored shield.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ButtonSciptr : MonoBehaviour 
{
     [SerializeField] private  Head _head;
     [SerializeField] private Manger _gameManger;
     public string iosrateus;
    public  GameObject _image;
     [SerializeField] private GameObject _spwam;
    void Start()
    {
        _image.SetActive(false);

    }
    void Update()
    {
    }

   public void Play()
   {
       GameObject.Find("GameManger").GetComponent<Manger>().States=1;
       GameObject.Find("GameManger").GetComponent<Manger>().stop_or_play=true;

   }
   public void Pause()
   {
       GameObject.Find("GameManger").GetComponent<Manger>().States=0;
   }
   public void Resume()
   {
       GameObject.Find("GameManger").GetComponent<Manger>().States=1;
       // Shows the countdown text; Manger counts it down while the pause canvas is still up and
       // hides it again when play restarts.
       GameObject.Find("GameManger").GetComponent<Manger>().Readtimer.enabled=true;
   }
   public void retry()
   {
       // State -1 brings back the home canvas, and clearing saving_data lets the next game over
       // save results and show an ad again.
       _gameManger.States=-1;
       _gameManger.stop_or_play=false;
       _gameManger.saving_data=false;
       _head.gameObject.GetComponent<SpriteRenderer>().enabled=true;
       foreach(Transform child in _spwam.transform)
       {
           Destroy(child.gameObject);
       }
        _head.listofballs=new List<GameObject>();
       _head._particalesystem.Stop();
       _head._particalesystem.gameObject.SetActive(false);
       // numOfball must be 0 before addingBalls(4), so the first new ball is linked to the head
       // rather than to a destroyed ball.
       _head.numOfball=0;
       _head.score=0;
       _head.firstgameOver=false;
       _head.addingBalls(4);
       GameObject.Find("Admanger").GetComponent<Admanger>().fulladsdestory();
       GameObject.Find("Admanger").GetComponent<Admanger>().fullloadads();
       
   }

   public void Rateus()
   {
       Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
   }
   
   public void More()
   {
       Application.OpenURL("https://play.google.com/store/apps/developer?id=Fenlezo&hl=en");
   }
   public void exit()
   {
       Application.Quit();
   }
   public void storetohhome()
   {
       GameObject.Find("GameManger").GetComponent<Manger>().States=-1;
   }
   public void shiled()
   {
       // A shield is used only if Manger reports one held and none is active; the stored "shiled"
       // count drops by one and Head switches the shield off after 3 seconds.
       if(GameObject.Find("GameManger").GetComponent<Manger>().Shiled_i_have>0)
       {
           if(!GameObject.Find("Head").GetComponent<Head>().shiled)
           {
               GameObject.Find("Head").GetComponent<Head>().shiled=true;
               PlayerPrefs.SetInt("shiled",PlayerPrefs.GetInt("shiled")-1);
           }   
       }
   }

   public void howtoplay()
   {
       _image.SetActive(true);
   }
   public void tohome()
   {
       _image.SetActive(false);
   }
   public void facebookPage()
   {
       Application.OpenURL("https://www.facebook.com/Bridalix");
   }

}
