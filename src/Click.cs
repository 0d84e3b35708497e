/*
 * Overlay button handlers for a run. They toggle the pause menu, the pause button and the death
 * menu, and copy saved scores into their Text fields. Respawn and restart are handed to the
 * GameMaster on Gm, and Pause and Resume switch Time.timeScale between 0 and 1.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Click : MonoBehaviour
{
	public GameObject Gm;
	public GameObject menu;
	public GameObject deathmenu;
	public GameObject pause;
	public GameObject Camera;
	public GameObject Highscoree;
	public GameObject Highscore;
	public GameObject Scoree;
	public GameObject Score;
	GameObject Audio;
	GameObject TapMaster;

	void Start()
	{
		Audio = GameObject.FindGameObjectWithTag("Audio");
		TapMaster = GameObject.Find("TapMaster");
	}
	public void Tap()
	{
		TapMaster.GetComponent<AudioSource>().clip = Audio.GetComponent<AudioMaster>().Music[7];
		TapMaster.GetComponent<AudioSource>().Play();
	}
	public void Respawn()
	{
		Gm.GetComponent<GameMaster>().RespawnPlayer();
	}

	public void Restart()
	{
		// Through GameMaster, this destroys the player and reloads the active scene.
		Gm.GetComponent<GameMaster>().killPlayer2();

	}
	public void Resume()
	{
		menu.SetActive(false);
		pause.SetActive(true);
		Time.timeScale = 1f;

    }
	public void Pause()
	{
		menu.SetActive(true);
		pause.SetActive(false);
		Time.timeScale = 0f;
		if (menu.activeSelf)
        {
			Highscore.GetComponent<Text>().text = PlayerPrefs.GetInt("High Score").ToString();
        }

	}
	public void Death()
    {
		pause.SetActive(false);
		deathmenu.SetActive(true);

		if (deathmenu.activeSelf)
		{
			deathmenu.GetComponent<Animator>().enabled = true;

			Highscoree.GetComponent<Text>().text = PlayerPrefs.GetInt("High Score").ToString();
			// Copies the text of the object named "Score", found by name rather than through the
			// Score field, then hides the in-game Score text.
			Scoree.GetComponent<Text>().text = GameObject.Find("Score").GetComponent<Text>().text;
			Score.GetComponent<Text>().enabled = false;
		}
	}
}
