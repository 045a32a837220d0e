using UnityEngine;

public class LerpToSize : MonoBehaviour {


    public Vector3 size;

    public float lerpSpeed;
	// Update is called once per frame
	void Update () {
        // Moves a fixed fraction each frame: 0.1 closes 10% of the remaining gap.
        transform.localScale = Vector3.Lerp(transform.localScale, size, lerpSpeed);
	}
}
