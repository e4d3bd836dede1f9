/*
 * Checks all eight zone flags each frame; once every one is true it latches seckyJsou and runs a
 * sequence that starts the camera animation, shows the cutscene after Cas seconds, then quits
 * three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cutsceneBoolActive : MonoBehaviour
{
    public bool seckyJsou;
    public GameObject Cutscena;
    public int Cas;
    public Animator Kamera;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public IEnumerator CasDoKonce()
    {
        Kamera.SetBool("je", true);
        yield return new WaitForSeconds(Cas);
        Cutscena.SetActive(true);
        yield return new WaitForSeconds(3);
        Application.Quit();
    }


    // Update is called once per frame
    void Update()
    {
        if (zoneActivator.instance.zone01 == true
    && ZaTri.instance.zone03 == true
    && ZaDva.instance.zone02 == true
    && ZaCtyri.instance.zone04 == true
    && ZaPet.instance.zone05 == true
    && ZaSest.instance.zone06 == true
    && ZaSedem.instance.zone07 == true
    && ZaOsum.instance.zone08 == true)
        {
            seckyJsou = true;
        }

        // seckyJsou is never set back to false here, so it stays set even if a piece later leaves
        // its zone.
        if (seckyJsou == true)
        {
            StartCoroutine(CasDoKonce());
        }
    }
}
