/*
 * Toggles music with the PlayerPrefs string "musicstates": Update enables the AudioSource and
 * shows onimg for "on", disables it and shows offimg for "off", and music_on_off flips between the
 * two.
 */
using UnityEngine;
using UnityEngine.UI;
public class MusicON_Off : MonoBehaviour
{
    public Sprite onimg;
    public Sprite offimg;
    public Image _image;
    // Start is called before the first frame update
    void Start()
    {
        // GetInt gives 0 for a missing key, so on first launch music defaults to on, and the
        // "music" marker stops a reset later.
        if(PlayerPrefs.GetInt("music")==0)
        {
            PlayerPrefs.SetString("musicstates","on");
            PlayerPrefs.SetInt("music",1);   
        }    
    }

    // Update is called once per frame
    void Update()
    {
        
         if(PlayerPrefs.GetString("musicstates")=="on")
        {

        this.gameObject.GetComponent<AudioSource>().enabled=true;
       _image.sprite=onimg;   
        }
     if(PlayerPrefs.GetString("musicstates")=="off")
        {
             this.gameObject.GetComponent<AudioSource>().enabled=false;
            _image.sprite=offimg; 

        }
   
    }
   public void music_on_off()
   {
       if(PlayerPrefs.GetString("musicstates")=="off")
        {
            PlayerPrefs.SetString("musicstates","on");
        }
        else if(PlayerPrefs.GetString("musicstates")=="on")
        {
            PlayerPrefs.SetString("musicstates","off");
        }

   }
}
