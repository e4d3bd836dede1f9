/*
 * On start, shows Cerna, then after CernaObrazovkaCas seconds sets the animator's "active" flag
 * and calls HsptCtrl.instance.zapnuti, then destroys Cerna CernaObrazovkaCas2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cutscene : MonoBehaviour
{
    public float CernaObrazovkaCas;
    public float CernaObrazovkaCas2;
    public GameObject Cerna;
    public Animator Cernoch;

    void Start()
    {
        Cerna.SetActive(true);
        StartCoroutine(EndCut());
    }

    public IEnumerator EndCut()
    {
        yield return new WaitForSeconds(CernaObrazovkaCas);
        Cernoch.SetBool("active", true);
        HsptCtrl.instance.zapnuti();
        // This delay starts after the first one ends, so Cerna stays up for CernaObrazovkaCas plus
        // CernaObrazovkaCas2 seconds, e.g. 2 + 1 = 3.
        yield return new WaitForSeconds(CernaObrazovkaCas2);
        Destroy(Cerna);
    }
    void Update()
    {
        
    }
}
