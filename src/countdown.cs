/*
 * On Start, a coroutine shows 3, 2, 1 and GO! in CountDownText, then deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class countdown : MonoBehaviour
{
    public Text CountDownText;
    private void Start()
    {

        StartCoroutine(CD());
    }

    public IEnumerator CD()
    {
        CountDownText.text = "3";
        yield return new WaitForSeconds(.7f);
        CountDownText.text = "2";
        yield return new WaitForSeconds(.7f);
        CountDownText.text = "1";
        yield return new WaitForSeconds(.7f);
        CountDownText.text = "GO!";

        yield return new WaitForSeconds(.6f);
        // The whole countdown lasts about 2.7 seconds: three 0.7 second steps plus 0.6 on GO!.
        gameObject.SetActive(false);
    }
}
