using UnityEngine;

public class Sag : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// An on-screen right button. It moves the worm and then tells the block named TasBlok about
    /// the same key.
    /// </summary>
    private void OnMouseDown()
    {
        GameObject.Find("WormMain").GetComponent<WormControl>().pressedD();
        if (GameObject.Find("TasBlok") != null)
        {
            GameObject.Find("TasBlok").GetComponent<Engel>().DkeyPressed();
        }
    }
}
