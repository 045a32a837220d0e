/*
 * Records the world-space distance from this object to the to transform when MeasureDistance is
 * invoked.
 */
using UnityEngine;

public class DistanceBetween : MonoBehaviour {

    public Transform to;
    public float distance;
    
	[EditorButton]
	private void MeasureDistance () {
        distance = Vector3.Distance(transform.position, to.position);
	}
}
