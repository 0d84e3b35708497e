/*
 * Button handlers for scene navigation and menus. Tap plays clip 7 from the AudioMaster on the
 * object tagged Audio, through TapMaster's AudioSource. The load methods switch scenes and restore
 * normal time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;




public class ChangeScene : MonoBehaviour {

	
	GameObject Audio;
	GameObject TapMaster;
	void Start() {

		Audio = GameObject.FindGameObjectWithTag("Audio");
		TapMaster = GameObject.Find("TapMaster");
	}
	public void Tap() {
		TapMaster.GetComponent<AudioSource>().clip = Audio.GetComponent<AudioMaster>().Music[7];
		TapMaster.GetComponent<AudioSource>().Play();
	}
	public void Mute() {
		GameObject.Find("AudioManager").GetComponent<MuteMaster>().Mute();

	}

	public void LoadLevel(int SceneToChangeTo)
	{
		SceneManager.LoadScene(SceneToChangeTo);
		Time.timeScale = 1f;
	}

	public void Play()
	{
		// Loads the build index stored under "Playy", or 2 if nothing is stored. Time.timeScale is
		// static and carries into the new scene, so it is reset here.
		SceneManager.LoadScene(PlayerPrefs.GetInt("Playy", 2));
		Time.timeScale = 1f;
	}
	public void Like()
	{
		Application.OpenURL("https://www.facebook.com/darklightcalnolix/");
	}
	public void Rateit()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.CalnoLix.DarkLight");
	}

}
