/*
 * Gift-menu buttons that open and close panels and pass rewarded-video requests to the AdMob
 * component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class DailyGiftReturn : MonoBehaviour
{
	public GameObject VideoConfirmPanel;
	public GameObject GiftMenu;
	public GameObject Adder;
	public GameObject NoVConection;
	GameObject AM;
	
	void Start()
    {
        // Creates an AdMob object from the Adder prefab only when none with that name exists, so
        // the later Find("AdMob") calls here and in GameMaster resolve.
        if (GameObject.Find("AdMob") == null)
        {
			AM = Instantiate(Adder, transform.position, Quaternion.identity);
			AM.name = "AdMob";
		}
    }
	public void CloseInternetConnection()
	{
		NoVConection.SetActive(false);
	}

	public void GiftReturn()
	{
		GiftMenu.SetActive(false);
	}

	public void Poveznica()
	{
		VideoConfirmPanel.SetActive(true);
		GameObject.Find("AdMob").GetComponent<AdMob>().RequestRewardBasedVideo();
		
	}

	public void ShowVideoPls()
	{		
		// NetCheck runs as a coroutine owned by this behaviour, not by AdMob.
		StartCoroutine(GameObject.Find("AdMob").GetComponent<AdMob>().NetCheck());
	}

	public void PoveznicaZaClose()
	{		
		VideoConfirmPanel.SetActive(false);
	}


}
