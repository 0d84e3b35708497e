/*
 * Button handlers step a tutorial through its panels. Each handler hides one panel and shows the
 * next, from Livo through the movement and pickup pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public GameObject Livo;
    public GameObject Desno;
    public GameObject Movement;
    public GameObject GoodPickUps;
    public GameObject BadPickUps;
    public GameObject OtherPickUps;
    public GameObject DashedL;
    public GameObject DashedR;
    public void Left()
    {
        Debug.Log("livo");
        Livo.SetActive(false);
        Desno.SetActive(true);
        // The second page marker is fully opaque and the first is dimmed to quarter alpha, showing
        // which page is current.
        DashedR.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        DashedL.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.25f);
    }

    public void Right()
    {
        Debug.Log("Desno");

        Movement.SetActive(false);
        GoodPickUps.SetActive(true);
        
    }

    public void Good()
    {
        Debug.Log("Gut");
        GoodPickUps.SetActive(false);
        BadPickUps.SetActive(true);
    }

    public void Bad()
    {
        Debug.Log("Bad");
        BadPickUps.SetActive(false);
        OtherPickUps.SetActive(true);
       
        // Finishing the bad pickups page stores 3 under the PlayerPrefs key Playy.
        PlayerPrefs.SetInt("Playy", 3);
    }
}
