/*
 * Sets the _Stencil float on this renderer's material at Awake. With shared set it edits the
 * shared material, which every renderer using it sees; otherwise Renderer.material gives this
 * object its own instance.
 */
using UnityEngine;

public class SetStencil : MonoBehaviour {
    public bool shared;
    public int stencilID = 1;
	void Awake ()
    {
        ChangeStencil();
	}

    public void ChangeStencil()
    {
        var rend = GetComponent<Renderer>();
        Material mat = shared?rend.sharedMaterial:rend.material;

        mat.SetFloat("_Stencil", stencilID);
    }

}
