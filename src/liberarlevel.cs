/*
 * Hides this object's renderer for the first 20 seconds after it starts, then shows it.
 */
using UnityEngine;
using System.Collections;

public class liberarlevel : MonoBehaviour
{
    IEnumerator Start()
    {
        transform.renderer.enabled = false;
        yield return new WaitForSeconds(20);
        transform.renderer.enabled = true;
    }

    void Update()
    {
        
    }
}
