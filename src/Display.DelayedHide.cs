/*
 * Hides gObject1 after delay seconds once StartCorDisp is called; each call starts its own
 * coroutine, so repeated calls each schedule another hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DelayedHide : MonoBehaviour {

    public GameObject gObject1;
    public float delay = 0.1f;

    public void StartCorDisp()
    {
        StartCoroutine(Display());
    }
    IEnumerator Display()
    {
        

        yield return new WaitForSeconds(delay);
        gObject1.gameObject.SetActive(false);
        
    }
}
