using UnityEngine;
using UnityEngine.SceneManagement;

public class LastScene : MonoBehaviour
{
    //use this for back button :) 
    public int Lastscene;

   
    void FixedUpdate()
    {
        // Escape is what the Android back button reports. It is checked every physics step until
        // it asks for the load.
        if (Input.GetKey(KeyCode.Escape))
        {
            Debug.Log("nazad");
            gameObject.GetComponent<ChangeScene>().LoadLevel(Lastscene);
            enabled = false;
        }

    }
}
