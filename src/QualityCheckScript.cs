/*
 * At startup it picks a quality preset from the reported graphics memory in megabytes: under 1000
 * uses level 1, otherwise level 5. When showDeviceStats is on, it also writes RAM and GPU details
 * into a Text, and it always logs the GPU details.
 */
using UnityEngine;
using UnityEngine.UI;


public class QualityCheckScript :  MonoBehaviour
{
    public bool showDeviceStats;
    public Text GraphicsInfo;
    void Start ()
    {
        if (showDeviceStats)
        {
            GraphicsInfo.text =
                "Ram Size " + SystemInfo.systemMemorySize +
                "\ngraphics memory size " + SystemInfo.graphicsMemorySize +
                " \ngraphics ID " + SystemInfo.graphicsDeviceID +
                " \ngraphics name " + SystemInfo.graphicsDeviceName +
                " \ngraphics vendor " + SystemInfo.graphicsDeviceVendor +
                " \ngraphics version " + SystemInfo.graphicsDeviceVersion;
        }

        // Example: 512 MB gives level 1, while 1000 or 2048 MB gives level 5. The levels are
        // indexes into the project's quality settings list.
        if (SystemInfo.graphicsMemorySize < 1000)
        {
            SetLowQuality();
        }
        else
        {
            SetHighQuality();
        }


        Debug.Log("graphics memory size " + SystemInfo.graphicsMemorySize);
        Debug.Log("graphics ID " + SystemInfo.graphicsDeviceID);
        Debug.Log("graphics name " + SystemInfo.graphicsDeviceName);
        Debug.Log("graphics vendor " + SystemInfo.graphicsDeviceVendor);
        Debug.Log("graphics version " + SystemInfo.graphicsDeviceVersion);
    }
    void SetLowQuality()
    {
        QualitySettings.SetQualityLevel(1);
    }

    void SetHighQuality()
    {
        QualitySettings.SetQualityLevel(5);
    }

}
