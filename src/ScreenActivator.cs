/*
 * The main instance draws one GUI button for each ScreenActivator in a static list kept by Awake
 * and OnDestroy. Pressing a button teleports that instance's activator collider onto the instance,
 * holds it there for two end-of-frame waits, then restores its position and kinematic flag. A
 * pressed instance loses its button permanently.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScreenActivator : MonoBehaviour
{
    public bool main;
	static List<ScreenActivator> instances = new List<ScreenActivator>();
    public Collider activator;

    public float buttonHeight = 0.05f;

	bool pressed;

    void Awake()
    {
		instances.Add(this);
    }

    void OnDestroy()
    {
		instances.Remove(this);
    }

	IEnumerator lastRoutine;
    /// <summary>
    /// The body is made non-kinematic during the jump, and its previous state and position are put
    /// back after the waits.
    /// </summary>
    IEnumerator Activate(ScreenActivator sa)
    {
        Vector3 prevPos = sa.activator.transform.position;

        var rig = sa.activator.GetComponent<Rigidbody>();
		bool prevKin = false;
	
        if (rig)
        {
			prevKin = rig.isKinematic;
            rig.isKinematic = false;
        }

        sa.activator.transform.position = sa.transform.position;

		yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        
        if (rig)
            rig.isKinematic = prevKin;

        sa.activator.transform.position = prevPos;
    }

    void OnGUI()
    {
		if (!main)
			return;

        int active = 0;

        var count = instances.Count;

        float height = Screen.height * buttonHeight;
        // The rect is 200 px wide, centred horizontally, and as tall as buttonHeight times the
        // screen height.
        Rect rect = new Rect(Screen.width * 0.5f - 100, Screen.height - height - 25, 200, height);

        for (int i = 0; i < count; i++)
        {	
            var item = instances[i];

			if (item.pressed)
				continue;

            // Buttons stack upward from 25 px above the bottom, skipping pressed entries. With the
            // default 0.05 on a 1000 px screen, height is 50, so the first button sits at y 925
            // and the second at 875.
            rect.y = Screen.height - height - 25 - active * height;
            active++;
			if (GUI.Button(rect, item.gameObject.name))
			{
				item.pressed = true;
				StartCoroutine(Activate(item));
			}
        }
    }
}
