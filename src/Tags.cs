/*
 * Holds tag names as string constants so code can compare tags without repeating the literals; it
 * has no state or behavior.
 */
using UnityEngine;

public class Tags : MonoBehaviour
{
  public const string FALL = "Fall";
  public const string PUSHPULL = "PushPull";
  public const string LOOK = "LookAt";
  public const string CLIMB = "Climb";
  public const string FIND = "Find";
  public const string SLIDE = "Slide";
  public const string MESH = "Mesh";
  public const string TOUCH = "Touch";
  public const string JUMP = "Jump";
  public const string KITE = "Kite";
}
