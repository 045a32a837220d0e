/*
 * In edit mode and in play mode, ticking change spawns the Resources prefab named prefabName at
 * this transform's position and rotation, then clears the flag so only one copy is made.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ReplaceObject : MonoBehaviour {

    public string prefabName = "asd";

    public bool change = false;
	
	void Update ()
    {
	    if(change)
        {
            print(prefabName);

            GameObject prefab = Resources.Load<GameObject>(prefabName);

            GameObject g = Instantiate(prefab, transform.position, transform.rotation);
            // The copy has no parent, so its local scale is also its world scale.
            g.transform.localScale = transform.localScale;
            change = false;
        }
	}
}
