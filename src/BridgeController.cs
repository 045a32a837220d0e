/*
 * Numbers the breakable platforms under this bridge by their child order. When one platform is
 * given, it clears continuity flags on the platforms around it.
 */
using UnityEngine;

public class BridgeController : MonoBehaviour 
{
    private PlatformBreakableEvtalin[] bridgeComponents;

    void Awake()
    {
        // Order follows the hierarchy search order, so numChild matches each platform's position
        // in this array.
        bridgeComponents = GetComponentsInChildren<PlatformBreakableEvtalin>();
        for (int i = 0; i < bridgeComponents.Length; i++)
        {
            bridgeComponents[i].numChild = i;
        }
    }

    public void checkPlatformContinuity(PlatformBreakableEvtalin enablePlatform)
    {
        // Example with five platforms and numChild 3: indices 0 and 1 lose continuousLeft and
        // index 2 is left as is.
        if (enablePlatform.numChild > 0)
        {
            for (int i = 0; i < enablePlatform.numChild - 1; i++)
            {
                bridgeComponents[i].continuousLeft = false;
            }
        }

        if (enablePlatform.numChild < bridgeComponents.Length)
        {
            // With the same example, only index 4 loses continuousRight; the platform itself is
            // never changed.
            for (int j = enablePlatform.numChild + 1; j < bridgeComponents.Length; j++)
            {
                bridgeComponents[j].continuousRight = false;
            }
        }
    }
}
