using UnityEngine;
using UnityEngine.UI;

public class OpenFullscreen : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Reads the Toggle on this same object, so the component must sit beside a Toggle.
    /// </summary>
    public void toggleFullscreen()
    {
        if(GetComponent<Toggle>().isOn == true)
        {
            // Fullscreen uses the display's native size.
            Screen.SetResolution(Display.main.systemWidth, Display.main.systemHeight, true);
        }
        else
        {
            // Leaving fullscreen always returns to a fixed 1080 by 500 window.
            Screen.SetResolution(1080, 500, false);
        }
    }
}
