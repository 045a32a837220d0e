/*
 * An empty MonoBehaviour that declares no fields or methods.
 */
using UnityEngine;
using UnityEngine.Networking;
using SimpleJSON;

public class SendDeviceInfo : MonoBehaviour
{
}
