/*
 * Logs the device accelerometer reading every frame as "x; y; z".
 */
using UnityEngine;

public class Accel : MonoBehaviour {

	void Update () {
        Vector3 acc = Input.acceleration;
        print(acc.x+"; "+acc.y+"; "+acc.z);

    }
}
