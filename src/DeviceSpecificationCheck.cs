/*
 * Runs only while StaticVariables.onlyOnce is false. It records system memory, graphics memory and
 * shadow support into StaticVariables, then picks quality level 0 for 1024 MB or less and level 1
 * otherwise.
 */
using UnityEngine;

public class DeviceSpecificationCheck : MonoBehaviour
{
    private int memorySize;

    // Use this for initialization
    void Start()
    {
        if (!StaticVariables.onlyOnce)
        {
            memorySize = 1024;
            StaticVariables.SystemMemorySize = SystemInfo.systemMemorySize;

            StaticVariables.videoGraphicsMemorySize = SystemInfo.graphicsMemorySize;

            StaticVariables.supportShadows = SystemInfo.supportsShadows;

            if (StaticVariables.SystemMemorySize <= memorySize)
            {
                QualitySettings.SetQualityLevel(0, true);
            }
            else
            {
                QualitySettings.SetQualityLevel(1, true);
            }

            StaticVariables.onlyOnce = true;
        }

    }
}
