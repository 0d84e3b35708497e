/*
 * On entering a trigger tagged Trigger_Speed, this object doubles the ChallengesMove speeds VHL,
 * VHR and VV, and halves them three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class T_Speed : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Trigger_Speed")
        {
            gameObject.GetComponent<ChallengesMove>().VHL *= 2;
            gameObject.GetComponent<ChallengesMove>().VHR *= 2;
            gameObject.GetComponent<ChallengesMove>().VV *= 2;
            // Each entry schedules its own reset, so two entries within three seconds give four
            // times the speed, then step back.
            StartCoroutine(Reset_Speed());
        }
    }
    public IEnumerator Reset_Speed()
    {
        yield return new WaitForSeconds(3);
        gameObject.GetComponent<ChallengesMove>().VHL /= 2;
        gameObject.GetComponent<ChallengesMove>().VHR /= 2;
        gameObject.GetComponent<ChallengesMove>().VV /= 2;
    }
}
