/*
 * A coroutine wait that ends a set number of real seconds after it is created, so timeScale does
 * not change it.
 */
using UnityEngine;

public class WaitForFixedSeconds : CustomYieldInstruction
{
  float waitTime;

  public WaitForFixedSeconds(float time)
  {
    waitTime = Time.realtimeSinceStartup + time;
  }

  public override bool keepWaiting
  {
    get
    {
      return Time.realtimeSinceStartup < waitTime;
    }
  }
}
