/*
 * Marks zone03 true while a collider tagged with the name string is inside this trigger and false
 * once it exits; Start publishes this instance so cutsceneBoolActive can read the flag.
 */
using UnityEngine;

public class ZaTri : MonoBehaviour
{
    public bool zone03;
    public static ZaTri instance;
    public string name;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(name))
        {
            zone03 = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(name))
        {
            zone03 = false;
        }
    }
}
