/*
 * Ends and restarts runs. Both kill coroutines hide and freeze the player, spawn death particles,
 * ask AdMob to prepare an ad and wait deathDelay seconds. They then advance a death counter that
 * shows an ad on every fifth death, and finally open the death menu on mng. RespawnPlayer and
 * killPlayer2 reload the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class GameMaster : MonoBehaviour
{
	public GameObject mng;
    public GameObject DeathParticles;
	public GameObject Player;
	public GameObject Light;
	public GameObject MainParticle;
	
	public float deathDelay = 2f;
	
	public void RespawnPlayer()
	{
		Time.timeScale = 1f;
		// timeScale is reset first because the pause menu sets it to 0, and that value carries
		// into the reloaded scene.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public IEnumerator killPlayer()
	{
		Player.GetComponent<SpriteRenderer>().enabled = false;
		Player.GetComponent<Move>().enabled = false;
		Player.GetComponent<Collider2D>().enabled = false;
    	MainParticle.SetActive(false);
		Light.GetComponent<SpriteRenderer>().enabled = false;
		Instantiate(DeathParticles, Player.transform.position, Quaternion.identity);
		GameObject.Find("AdMob").GetComponent<AdMob>().Req();

		// WaitForSeconds uses scaled time, so while timeScale is 0 this wait does not finish.
		yield return new WaitForSeconds(deathDelay);
		Debug.Log("three seconds have passed");

		// "Freq" starts at 1, and deaths one to four raise it to 5. The fifth death finds 5, shows
		// the ad and resets the counter to 1.
		if (PlayerPrefs.GetInt("Freq", 1) == 5){
			GameObject.Find("AdMob").GetComponent<AdMob>().GameOver();
			PlayerPrefs.SetInt("Freq", 1);
        }
        else
        {
        	PlayerPrefs.SetInt("Freq", PlayerPrefs.GetInt("Freq", 1) + 1);
        }	

      	mng.GetComponent<Click>().Death();
	}
    
    public void killPlayer2()
	{
		Destroy(Player);
		RespawnPlayer();
	}

	/// <summary>
	/// Same sequence as killPlayer, but for ChallengesMove, and it ends in C_Click.ScrubMenu
	/// instead of Click.Death.
	/// </summary>
	public IEnumerator C_killPlayer()
	{
		Player.GetComponent<SpriteRenderer>().enabled = false;
		Player.GetComponent<ChallengesMove>().enabled = false;
		Player.GetComponent<Collider2D>().enabled = false;
    	MainParticle.SetActive(false);
		Light.GetComponent<SpriteRenderer>().enabled = false;
		Instantiate(DeathParticles, Player.transform.position, Quaternion.identity);
		GameObject.Find("AdMob").GetComponent<AdMob>().Req();

		yield return new WaitForSeconds(deathDelay);
		Debug.Log("three seconds have passed");

		if (PlayerPrefs.GetInt("Freq", 1) == 5){
			GameObject.Find("AdMob").GetComponent<AdMob>().GameOver();
			PlayerPrefs.SetInt("Freq", 1);
        }
        else
        {
        	PlayerPrefs.SetInt("Freq", PlayerPrefs.GetInt("Freq", 1) + 1);
        }	

      	mng.GetComponent<C_Click>().ScrubMenu();
	}
}
