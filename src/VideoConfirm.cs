/*
 * VideoAdReturn hides the assigned VideoConfirmObj, closing the confirmation.
 */
using UnityEngine;

public class VideoConfirm : MonoBehaviour
{
    public GameObject VideoConfirmObj;
    public void VideoAdReturn()
    {
        VideoConfirmObj.SetActive(false);


    }
}
