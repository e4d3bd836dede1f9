/*
 * Sets zone01 true while a collider tagged with the name string is inside this trigger, false when
 * it leaves, and publishes itself for cutsceneBoolActive.
 */
using UnityEngine;

public class zoneActivator : MonoBehaviour
{
    public bool zone01;
    public static zoneActivator instance;
    public string name;
    private void Start()
    {
        instance = this;
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(name))
        {
            zone01 = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(name))
        {
            zone01 = false;
        }
    }
}
