/*
 * Holds zone02 true while a collider whose tag equals name overlaps this trigger, false after it
 * exits; Start exposes this instance to cutsceneBoolActive.
 */
using UnityEngine;

public class ZaDva : MonoBehaviour
{
    public bool zone02;
    public static ZaDva instance;
    public string name;
    private void Start()
    {
        instance = this;
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(name))
        {
            zone02 = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(name))
        {
            zone02 = false;
        }
    }
}
