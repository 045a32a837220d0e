using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class Utiles
{
  /// <summary>
  /// About 1/√2: a unit vector at 45° has both components equal to this.
  /// </summary>
  public const float circleToSquare = 0.7071f;

  /// <summary>
  /// Solves A·x + B·y = C for both lines. Example: (0,0)-(2,2) and (0,2)-(2,0) give delta -8 and
  /// point (1,1). (MinValue, MinValue) marks parallel lines, but only on exact zero.
  /// </summary>
  public static Vector2 IntersectRecta(Vector2 ps1, Vector2 pe1, Vector2 ps2, Vector2 pe2)
  {
    // Get A,B,C of first line - points : ps1 to pe1
    float A1 = pe1.y - ps1.y;
    float B1 = ps1.x - pe1.x;
    float C1 = A1 * ps1.x + B1 * ps1.y;

    // Get A,B,C of second line - points : ps2 to pe2
    float A2 = pe2.y - ps2.y;
    float B2 = ps2.x - pe2.x;
    float C2 = A2 * ps2.x + B2 * ps2.y;

    // Get delta and check if the lines are parallel
    float delta = A1 * B2 - A2 * B1;
    if (delta == 0.0f)
      return new Vector2(float.MinValue, float.MinValue);

    // now return the Vector2 intersection point
    float x = (B2 * C1 - B1 * C2) / delta;
    float y = (A1 * C2 - A2 * C1) / delta;
    return new Vector2(x, y);
  }
  public static Vector2 IntersectLine(Vector2 ps1, Vector2 pe1, Vector2 ps2, Vector2 pe2)
  {
    // Get A,B,C of first line - points : ps1 to pe1
    float A1 = pe1.y - ps1.y;
    float B1 = ps1.x - pe1.x;
    float C1 = A1 * ps1.x + B1 * ps1.y;

    // Get A,B,C of second line - points : ps2 to pe2
    float A2 = pe2.y - ps2.y;
    float B2 = ps2.x - pe2.x;
    float C2 = A2 * ps2.x + B2 * ps2.y;

    // Get delta and check if the lines are parallel
    float delta = A1 * B2 - A2 * B1;
    if (delta == 0.0f)
      return new Vector2(float.MinValue, float.MinValue);

    // now return the Vector2 intersection point
    float x = (B2 * C1 - B1 * C2) / delta;
    float y = (A1 * C2 - A2 * C1) / delta;

    // Accepts only if the point lies in both segments' x and y ranges, with endpoints matched by
    // Mathf.Approximately.
    if (((x > ps1.x && x < pe1.x) || (x < ps1.x && x > pe1.x) || Mathf.Approximately(x, ps1.x) || Mathf.Approximately(x, pe1.x))
        && ((y > ps1.y && y < pe1.y) || (y < ps1.y && y > pe1.y) || Mathf.Approximately(y, ps1.y) || Mathf.Approximately(y, pe1.y))
        && ((y > ps2.y && y < pe2.y) || (y < ps2.y && y > pe2.y) || Mathf.Approximately(y, ps2.y) || Mathf.Approximately(y, pe2.y))
        && ((x > ps2.x && x < pe2.x) || (x < ps2.x && x > pe2.x) || Mathf.Approximately(x, ps2.x) || Mathf.Approximately(x, pe2.x)))
    {
      return new Vector2(x, y);
    }

    return new Vector2(float.MinValue, float.MinValue);
  }

  public static Vector2 IntersectLine2(Vector2 ps1, Vector2 pe1, Vector2 ps2, Vector2 pe2)
  {
    // Get A,B,C of first line - points : ps1 to pe1
    float A1 = pe1.y - ps1.y;
    float B1 = ps1.x - pe1.x;
    float C1 = A1 * ps1.x + B1 * ps1.y;

    // Get A,B,C of second line - points : ps2 to pe2
    float A2 = pe2.y - ps2.y;
    float B2 = ps2.x - pe2.x;
    float C2 = A2 * ps2.x + B2 * ps2.y;

    // Get delta and check if the lines are parallel
    float delta = A1 * B2 - A2 * B1;
    if (delta == 0.0f)
      return new Vector2(float.MinValue, float.MinValue);

    // now return the Vector2 intersection point
    float x = (B2 * C1 - B1 * C2) / delta;
    float y = (A1 * C2 - A2 * C1) / delta;


    // Each range is widened by 1 unit either way.
    if (Between(x, ps1.x, pe1.x, ps2.x, pe2.x, 1f) && Between(y, ps1.y, pe1.y, ps2.y, pe2.y, 1f))
    {
      return new Vector2(x, y);
    }

    return new Vector2(float.MinValue, float.MinValue);
  }

  /// <summary>
  /// True when value ±delta overlaps both ranges, in either endpoint order. Example: value 5.5,
  /// range 2..5, delta 1 gives n 4.5 ≤ 5, so true.
  /// </summary>
  static bool Between(float value, float min1, float max1, float min2, float max2, float delta)
  {
    float p = value + delta;
    float n = value - delta;
    return (((p >= min1 && n <= max1) || (p >= max1 && n <= min1)) && ((p >= min2 && n <= max2) || (p >= max2 && n <= min2)));
  }

  public static Vector2 IntersectLine3(Vector2 ps1, Vector2 pe1, Vector2 ps2, Vector2 pe2)
  {
    // Get A,B,C of first line - points : ps1 to pe1
    float A1 = pe1.y - ps1.y;
    float B1 = ps1.x - pe1.x;
    float C1 = A1 * ps1.x + B1 * ps1.y;

    // Get A,B,C of second line - points : ps2 to pe2
    float A2 = pe2.y - ps2.y;
    float B2 = ps2.x - pe2.x;
    float C2 = A2 * ps2.x + B2 * ps2.y;

    // Get delta and check if the lines are parallel
    float delta = A1 * B2 - A2 * B1;
    // Near-parallel lines are rejected too, not only exact ones.
    if (Mathf.Approximately(delta, 0.0f))
      return new Vector2(float.MinValue, float.MinValue);

    // now return the Vector2 intersection point
    float x = (B2 * C1 - B1 * C2) / delta;
    float y = (A1 * C2 - A2 * C1) / delta;

    if (((x >= ps1.x && x <= pe1.x) || (x <= ps1.x && x >= pe1.x)) && ((y >= ps1.y && y <= pe1.y) || (y <= ps1.y && y >= pe1.y)) && ((x >= ps2.x && x <= pe2.x) || (x <= ps2.x && x >= pe2.x)) && ((y >= ps2.y && y <= pe2.y) || (y <= ps2.y && y >= pe2.y)))
      return new Vector2(x, y);

    return new Vector2(float.MinValue, float.MinValue);
  }

  /// <summary>
  /// The axis names must exist in the Input Manager, or GetAxis throws. The editor picks the axis
  /// by PlayerDot.instance.casos.Solo4Ejes.
  /// </summary>
  public static float GetAccelerationX()
  {
    float accelerometer = 0f;

    if (Application.isEditor)
    {
      if (PlayerDot.instance.casos.Solo4Ejes)
      {
        accelerometer = Input.GetAxis("JoyAxis5");
      }
      else
      {
        accelerometer = -Input.GetAxis("JoyAxis3");
      }
    }
    else if (Application.platform == RuntimePlatform.WindowsPlayer ||
             Application.platform == RuntimePlatform.OSXPlayer ||
             Application.platform == RuntimePlatform.LinuxPlayer)
    {
      accelerometer = -Input.GetAxis("JoyAxis3");
    }
    else
    {
      accelerometer = Input.acceleration.x;
    }

    return accelerometer;
  }

  public static Color MoveColorTowards(Color from, Color to, float time)
  {
    return MoveColorTowards(from, to, time, Time.deltaTime);
  }

  /// <summary>
  /// Each channel moves at most deltaTime/time, so a full 0→1 change takes time seconds. Example:
  /// time 0.5, deltaTime 0.02 gives a step of 0.04, which is 25 frames.
  /// </summary>
  public static Color MoveColorTowards(Color from, Color to, float time, float deltaTime)
  {
    Color aux = from;
    float maxStep = deltaTime/time;
    aux.r = Mathf.MoveTowards(from.r, to.r, maxStep);
    aux.g = Mathf.MoveTowards(from.g, to.g, maxStep);
    aux.b = Mathf.MoveTowards(from.b, to.b, maxStep);
    aux.a = Mathf.MoveTowards(from.a, to.a, maxStep);
    return aux;
  }

  public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
  {
    Vector3 tarDir = target - current; // A vector pointing to the target

    float sqdist = tarDir.sqrMagnitude; // The square distance between the current point
    // and the target

    float sqDelta = maxDelta * maxDelta; // The maximum travel distance of a single Tick

    // This check avoids the expensive square root calculation
    // if the target is not beyond our max delta travel
    if (sqdist <= sqDelta || sqdist == 0)
    {
      return target; // If the target is close enough we hit it.
    }
    // In this case, we know the distance to the target is larger
    // than the distance we want to travel per unit of time.
    return current + tarDir.normalized * maxDelta;
  }

/// <summary>
/// Wraps each axis once by 360, e.g. 350 becomes -10. Values beyond ±540 stay out of range, and
/// 180.005 is kept.
/// </summary>
public static Vector3 Angle180(Vector3 angle)
{
  if(angle.x > 180.01f)
  {
      angle.x -= 360f;
  }
  else if(angle.x < -180.01f)
  {
      angle.x += 360f;
  }

  if(angle.y > 180.01f)
  {
      angle.y -= 360f;
  }
  else if(angle.y < -180.01f)
  {
      angle.y += 360f;
  }

  if(angle.z > 180.01f)
  {
      angle.z -= 360f;
  }
  else if(angle.z < -180.01f)
  {
      angle.z += 360f;
  }

  return angle;
}

  public static int GetLevelNum(string levelName)
  {
    int result;
    try
    {
      // Reads one digit at index 5 for 6-character names, otherwise two, e.g. "Level3" gives 3 and
      // "Level12" gives 12. Shorter or non-numeric names give -1.
      result = int.Parse(levelName.Length == 6 ? levelName.Substring(5, 1) : levelName.Substring(5, 2));
    }
    catch
    {
      Debug.Log("Level unknown format: " + levelName);
      result = -1;
    }
    return result;
  }

  public static int GetLevelNum()
  {
    return GetLevelNum(SceneManager.GetActiveScene().name);
  }

  public static void ApplySoundMods(AudioSource source)
  {
    var mods = source.GetComponents<ISoundModifier>();
    foreach (var mod in mods)
    {
      mod.ApplyModifications();
    }
  }

  public static bool IsPlayer(Component c)
  {
    // Compares only the layer index, so any object on the player's layer counts.
    return c.gameObject.layer == Layers.PLAYER;
  }

  /// <summary>
  /// Depth-first and case-sensitive. Returns t itself if it matches, the first match found
  /// otherwise, and null when there is none.
  /// </summary>
  public static Transform GetTransform(String n, Transform t)
  {
    if (t.name.Equals(n))
      return t;

    for (int i = 0; i < t.childCount; i++)
    {
      Transform o = GetTransform(n, t.GetChild(i));
      if (o != null)
        return o;
    }

    return null;
  }
}
