/*
 * Each frame copies Manger's face number n, if 1 to 12, into this Image as sprite _face[n-1] with
 * a white tint.
 */
using UnityEngine;
using UnityEngine.UI;
public class CurrentFace : MonoBehaviour
{
    [SerializeField] Sprite[] _face;
    void Start()
    {
        
    }
    void Update()
    {
        for(int i=1;i<13;i++)
        {
            if (GameObject.Find("GameManger").GetComponent<Manger>()._face==i)
            {
                GetComponent<Image>().sprite=_face[i-1];
                GetComponent<Image>().color=Color.white;
            }
        }
    }
}
