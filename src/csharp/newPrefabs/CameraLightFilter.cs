/*
 * Turns the listed lights off while this camera renders and back on afterwards, so this camera
 * alone renders without them.
 */
using UnityEngine;

public class CameraLightFilter : MonoBehaviour
{
    public Light[] controlLight;

    void OnPreRender()
    {
        foreach (Light light in controlLight)
        {
            light.enabled = false;
        }
    }

    void OnPostRender()
    {
        foreach (Light light in controlLight)
        {
            light.enabled = true;
        }
    }
}
