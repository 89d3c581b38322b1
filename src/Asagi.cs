using UnityEngine;

public class Asagi : MonoBehaviour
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
    /// An on-screen down button that moves the worm found by the name WormMain.
    /// </summary>
    private void OnMouseDown()
    {
        GameObject.Find("WormMain").GetComponent<WormControl>().pressedS();
    }
}
