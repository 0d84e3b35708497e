using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public class MuteMaster : MonoBehaviour
{
    bool a;
    void Start()
    {
        if (PlayerPrefs.GetInt("Mute", 0) == 1)
        {
            // AudioListener.volume is global, so this silences every scene.
            AudioListener.volume = 0;
            a = false;
            GameObject.Find("Mute").GetComponent<Toggle>().isOn = true;
        }
        else        
        a = true;
    }

    public void Mute()
    {
        if (a)
            PlayerPrefs.SetInt("Mute", (PlayerPrefs.GetInt("Mute") + 1) % 2);
        if (PlayerPrefs.GetInt("Mute") == 1) {
           AudioListener.volume = 0;
           a = true;
        }
       else {
            AudioListener.volume = 1;
            a = true;
        }
       
    }
}
