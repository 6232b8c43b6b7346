/*
 * Runs unlocking for twelve faces, each with a PlayerPrefs counter "faceN<" of finished games
 * still needed. Manger adds one to "gamecount" per game over, and each FaceButtonN spends one of
 * those games to lower its face's counter by one; at zero the press stores N as "facenum", which
 * Manger copies into _face every frame. Checkcoditon reveals unlocked faces and hides their
 * counters, Update keeps the counter labels current, and clearing Manger.firstboolforchangeface
 * makes Head reapply the chosen sprite.
 */
using UnityEngine;
using UnityEngine.UI;
public class FaceManger : MonoBehaviour
{
    /// <summary>
    /// Both arrays are indexed 0 to 11 for faces 1 to 12, so each needs twelve entries, and every
    /// text_face object must carry a Text.
    /// </summary>
    [SerializeField] GameObject[] facees;
    [SerializeField] GameObject[] text_face;
    /// <summary>
    /// Holds the face 2 counter as read in the latest Update.
    /// </summary>
    public int tempint;
    Manger _gameManger;
    void Start()
    {
        _gameManger=GameObject.Find("GameManger").GetComponent<Manger>();
        // Debug output of the face 1 counter and the seed marker.
        print(PlayerPrefs.GetInt("face1<"));
        print(PlayerPrefs.GetInt("firstFaceint"));
        // PlayerPrefs.GetInt gives 0 for a missing key, so the counters are seeded only on first
        // launch; setting firstFaceint to 1 stops a later start from resetting progress.
        if(1>PlayerPrefs.GetInt("firstFaceint"))
        {
            // Costs rise by five per face: face 1 needs one game, face 2 five, up to face 12 at
            // fifty-five.
            PlayerPrefs.SetInt("face1<",1);
           PlayerPrefs.SetInt("face2<",5);
           PlayerPrefs.SetInt("face3<",10);
           PlayerPrefs.SetInt("face4<",15);
           PlayerPrefs.SetInt("face5<",20);
           PlayerPrefs.SetInt("face6<",25);
           PlayerPrefs.SetInt("face7<",30);
           PlayerPrefs.SetInt("face8<",35);
           PlayerPrefs.SetInt("face9<",40);
           PlayerPrefs.SetInt("face10<",45);
           PlayerPrefs.SetInt("face11<",50);
           PlayerPrefs.SetInt("face12<",55);
           PlayerPrefs.SetInt("firstFaceint",1);
        }
       // checking coditon
        Checkcoditon();
    }
    /// <summary>
    /// Reads the counters every frame, so the labels follow both the buttons here and any other
    /// write to these keys.
    /// </summary>
    void Update()
    {
        tempint = PlayerPrefs.GetInt("face2<");
        text_face[0].GetComponent<Text>().text=PlayerPrefs.GetInt("face1<").ToString();
        text_face[1].GetComponent<Text>().text=PlayerPrefs.GetInt("face2<").ToString();
        text_face[2].GetComponent<Text>().text=PlayerPrefs.GetInt("face3<").ToString();
        text_face[3].GetComponent<Text>().text=PlayerPrefs.GetInt("face4<").ToString();
        text_face[4].GetComponent<Text>().text=PlayerPrefs.GetInt("face5<").ToString();
        text_face[5].GetComponent<Text>().text=PlayerPrefs.GetInt("face6<").ToString();
        text_face[6].GetComponent<Text>().text=PlayerPrefs.GetInt("face7<").ToString();
        text_face[7].GetComponent<Text>().text=PlayerPrefs.GetInt("face8<").ToString();
        text_face[8].GetComponent<Text>().text=PlayerPrefs.GetInt("face9<").ToString();
        text_face[9].GetComponent<Text>().text=PlayerPrefs.GetInt("face10<").ToString();
        text_face[10].GetComponent<Text>().text=PlayerPrefs.GetInt("face11<").ToString();
        text_face[11].GetComponent<Text>().text=PlayerPrefs.GetInt("face12<").ToString();
    }

   
    /// <summary>
    /// Worked case: gamecount 3 and face1&lt; 1 give face1&lt; 0 and gamecount 2, and the face is
    /// then selected. With gamecount 0 the counter stays, and an already unlocked face is only
    /// reselected without spending a game.
    /// </summary>
    public void FaceButton1()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face1<")>0)
            {
                // Counter and gamecount fall together, so one finished game buys one step on one
                // face only.
                PlayerPrefs.SetInt("face1<", PlayerPrefs.GetInt("face1<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        // Checked after the decrement, so the press that brings the counter to zero also selects
        // the face.
        if(PlayerPrefs.GetInt("face1<")==0)
        {
            print("hit");   
            // facenum is the selection Manger reads into _face on its next Update.
            PlayerPrefs.SetInt("facenum",1);    
        }
        Checkcoditon();
        // False makes Head.Update set the head sprite from Manger._face again.
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Same steps as FaceButton1 for face 2 and facenum 2, plus a debug print of the counter before
    /// it changes.
    /// </summary>
    public void FaceButton2()
    {
        print(PlayerPrefs.GetInt("face2<"));

        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face2<")>0)
            {
                PlayerPrefs.SetInt("face2<", PlayerPrefs.GetInt("face2<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face2<")==0)
        {
            PlayerPrefs.SetInt("facenum",2);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }   
    /// <summary>
    /// FaceButton3 to FaceButton12 repeat FaceButton1 with their own key and face number; a face
    /// with a higher seed needs that many presses, each spending one game.
    /// </summary>
    public void FaceButton3()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face3<")>0)
            {
                PlayerPrefs.SetInt("face3<", PlayerPrefs.GetInt("face3<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face3<")==0)
        {
            PlayerPrefs.SetInt("facenum",3);    
        }     
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Face 4 takes fifteen presses from a fresh seed.
    /// </summary>
    public void FaceButton4()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face4<")>0)
            {
                PlayerPrefs.SetInt("face4<", PlayerPrefs.GetInt("face4<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face4<")==0)
        {
            PlayerPrefs.SetInt("facenum",4);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Face 5 takes twenty presses from a fresh seed.
    /// </summary>
    public void FaceButton5()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face5<")>0)
            {
                PlayerPrefs.SetInt("face5<", PlayerPrefs.GetInt("face5<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face5<")== 0)
        {
            PlayerPrefs.SetInt("facenum",5);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Face 6 takes twenty-five presses from a fresh seed.
    /// </summary>
    public void FaceButton6()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face6<")>0)
            {
                PlayerPrefs.SetInt("face6<", PlayerPrefs.GetInt("face6<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face6<")==0)
        {
            PlayerPrefs.SetInt("facenum",6);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Face 7 takes thirty presses from a fresh seed.
    /// </summary>
    public void FaceButton7()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face7<")>0)
            {
                PlayerPrefs.SetInt("face7<", PlayerPrefs.GetInt("face7<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face7<")==0)
        {
            PlayerPrefs.SetInt("facenum",7);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Face 8 takes thirty-five presses from a fresh seed.
    /// </summary>
    public void FaceButton8()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face8<")>0)
            {
                PlayerPrefs.SetInt("face8<", PlayerPrefs.GetInt("face8<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face8<")==0)
        {
            PlayerPrefs.SetInt("facenum",8);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Face 9 takes forty presses from a fresh seed.
    /// </summary>
    public void FaceButton9()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face9<")>0)
            {
                PlayerPrefs.SetInt("face9<", PlayerPrefs.GetInt("face9<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face9<")==0)
        {
            PlayerPrefs.SetInt("facenum",9);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Face 10 takes forty-five presses from a fresh seed.
    /// </summary>
    public void FaceButton10()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face10<")>0)
            {
                PlayerPrefs.SetInt("face10<", PlayerPrefs.GetInt("face10<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face10<")==0)
        {
            PlayerPrefs.SetInt("facenum",10);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Face 11 takes fifty presses from a fresh seed.
    /// </summary>
    public void FaceButton11()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face11<")>0)
            {
                PlayerPrefs.SetInt("face11<", PlayerPrefs.GetInt("face11<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face11<")==0)
        {
            PlayerPrefs.SetInt("facenum",11);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
   }
    /// <summary>
    /// Face 12 is the last and, when seeded, costs fifty-five games.
    /// </summary>
    public void FaceButton12()
    {
        if(PlayerPrefs.GetInt("gamecount")>0)
        {
            if(PlayerPrefs.GetInt("face12<")>0)
            {
                PlayerPrefs.SetInt("face12<", PlayerPrefs.GetInt("face12<")-1);
                PlayerPrefs.SetInt("gamecount",PlayerPrefs.GetInt("gamecount")-1);

            }
        }
        if(PlayerPrefs.GetInt("face12<")==0)
        {
            PlayerPrefs.SetInt("facenum",12);    
        }
        Checkcoditon();
        _gameManger.firstboolforchangeface=false;
    }
    /// <summary>
    /// Only reveals: a face whose counter is below 1 gets its image shown and its counter label
    /// hidden, and nothing here hides a face again; a negative counter also counts as unlocked.
    /// </summary>
    public void Checkcoditon ()
    {
        if(PlayerPrefs.GetInt("face1<")<1)
        {
            facees[0].SetActive(true);  
            text_face[0].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face2<")<1)
        {
            facees[1].SetActive(true);
             text_face[1].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face3<")<1)
        {
            facees[2].SetActive(true);
            text_face[2].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face4<")<1)
        {
            facees[3].SetActive(true);
            text_face[3].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face5<")<1)
        {
            facees[4].SetActive(true);
            text_face[4].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face6<")<1)
        {
            facees[5].SetActive(true);
            text_face[5].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face7<")<1)
        {
            facees[6].SetActive(true);
            text_face[6].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face8<")<1)
        {
            facees[7].SetActive(true);
            text_face[7].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face9<")<1)
        {
            facees[8].SetActive(true);
            text_face[8].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face10<")<1)
        {
            facees[9].SetActive(true);
            text_face[9].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face11<")<1)
        {
            facees[10].SetActive(true);
            text_face[10].SetActive(false);
        }
        if(PlayerPrefs.GetInt("face12<")<1)
        {
            facees[11].SetActive(true);
            text_face[11].SetActive(false);
        }
    }
   
}
