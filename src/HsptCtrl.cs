using UnityEngine;

public class HsptCtrl : MonoBehaviour
{
    public static HsptCtrl instance;
    public GameObject hotspotySecky;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // Hidden at start and shown only when zapnuti is called through the static instance.
        hotspotySecky.SetActive(false);
    }

    public void zapnuti()
    {
        hotspotySecky.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
