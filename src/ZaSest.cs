/*
 * Holds zone06 true while a collider whose tag equals name is in this trigger, false after it
 * leaves; Start exposes this instance to cutsceneBoolActive.
 */
using UnityEngine;

public class ZaSest : MonoBehaviour
{
    public bool zone06;
    public static ZaSest instance;
    public string name;
    private void Start()
    {
        instance = this;
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(name))
        {
            zone06 = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(name))
        {
            zone06 = false;
        }
    }
}
