/*
 * Applies the saved "Mute" flag at start and flips it on each Mute call, setting
 * AudioListener.volume to 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public class MuteMaster : MonoBehaviour
{
    bool saveToggle;
    void Start()
    {
        if (PlayerPrefs.GetInt("Mute", 0) == 1)
        {
            AudioListener.volume = 0;
            saveToggle = false;
            GameObject.Find("Mute").GetComponent<Toggle>().isOn = true;
        }
        else        
        saveToggle = true;
    }

    public void Mute()
    {
        // saveToggle is false only after Start finds mute on, so the next call applies the stored
        // state without flipping it. Every call then sets it to true.
        if (saveToggle)
            PlayerPrefs.SetInt("Mute", (PlayerPrefs.GetInt("Mute") + 1) % 2);
        if (PlayerPrefs.GetInt("Mute") == 1) {
           AudioListener.volume = 0;
           saveToggle = true;
        }
       else {
            AudioListener.volume = 1;
            saveToggle = true;
        }
       
    }
}
