/*
 * An empty component with no fields or methods; attaching it adds no behavior.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class VibrationController : MonoBehaviour
{

}
