/*
 * On the end notification, moves the listed objects, and optionally the player model and its
 * ragdoll, to the layer named by nextLayer, either now or after delay. Awake records each original
 * layer so that a respawn can restore them when respawnable is set.
 */
using UnityEngine;

public class LayerSwitchNotify : MonoBehaviour, INotify, IRespawn {

	public string nextLayer;
	public GameObject[] objects;
	public bool playerModel;
	public float delay;
	public bool respawnable;

	private int layer;
	private int[] initLayers;
	private GameObject model;

	private void Awake()
	{
		layer = LayerMask.NameToLayer(nextLayer);
		// One slot per object plus a trailing slot for the model. For example, 3 objects with
		// playerModel give length 4, with the model's layer at index 3.
		initLayers = new int[objects.Length + (playerModel ? 1 : 0)];
		
		for(int i = 0; i < objects.Length; ++i)
		{
			initLayers[i] = objects[i].layer;
		}
		
		if(playerModel)
		{
			// The model is looked up once here and reused by SetLayer and ReInit.
			model = ModelSelectorSystem.GetCachedTransform(LookTransform.LookTarget.Model).gameObject;
			initLayers[objects.Length] = model.layer;
		}
		
		Respawn.AddToRespawnList(this, 0);
	}

	private void SetLayer()
	{
		foreach(GameObject go in objects)
		{
			go.layer = layer;
		}
		
		if(playerModel)
		{
			model.layer = layer;
			// The ragdoll is fetched on every call and skipped when absent.
			GameObject ragdoll = RagdollHelper.Model;
			
			// apply layer to the ragdoll
			if(ragdoll != null)
			{
				ragdoll.layer = layer;
			}
		}
	}

	#region INotify implementation

	public void OnEnd () {
		// A delay shorter than the last frame's deltaTime applies now. For example, at 60 fps a
		// delay of 0.01 is below about 0.0167.
		if(delay < Time.deltaTime)
		{
			SetLayer();
		}
		else
		{
			Invoke("SetLayer", delay);
		}
	}

	public void OnStart () {
	}

	public void OnReturn () {
	}

	public void OnCancel () {
	}

	public void OnExit () {
	}

	#endregion

	#region IRespawn implementation

	public void ReInit () {		
		if(respawnable)
		{
			for(int i = 0; i < objects.Length; ++i)
			{
				objects[i].layer = initLayers[i];
			}
			
			if(playerModel)
			{
				model.layer = initLayers[objects.Length];
				GameObject ragdoll = RagdollHelper.Model;
				
				if(ragdoll != null)
				{
					// The ragdoll gets the model's recorded layer, because its own layer was never
					// recorded.
					ragdoll.layer = initLayers[objects.Length];
				}
			}
		}
	}

	#endregion
}
