/*
 * Checked every frame: once Unity's splash screen has finished, build index 1 is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;

public class MMrestrict : MonoBehaviour
{
    //Restrik reiniciranja igre preko MainMenu-a
    public void Update() {
        
        if (SplashScreen.isFinished) {
            
            SceneManager.LoadScene(1);
        }
    }
}
