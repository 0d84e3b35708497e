/*
 * Two button handlers open and close the assigned Panel by toggling its active state.
 */
using UnityEngine;

public class whatisthis : MonoBehaviour
{
    public GameObject Panel;
    public void WhatsThis()
    {
        Panel.SetActive(true);
    }
    public void WhatsThisClose()
    {
        Panel.SetActive(false);
    }
}
