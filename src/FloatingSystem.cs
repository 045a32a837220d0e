/*
 * Runs a platform puzzle that waits at down until activated and then glides up. FloatingDetector
 * instances forward area-trigger enters and exits to OnAreaDetected, and ground-trigger enters to
 * the OnGroundDetected coroutine. Area events record which step area the player is in. A ground
 * touch inside that area lights its step once per area event and plays the next clip. Touching a
 * step that is already lit resets this system and every system after it. When all steps are lit,
 * nextSystem is activated, so systems form a chain that rises together and falls together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FloatingSystem : MonoBehaviour, IActivable, IAreaAndGroundSystem {

	/// <summary>
	/// Index i of triggersArea pairs with index i of triggersGround, steps and rends.
	/// </summary>
	public IdentifyTrigger[] triggersArea;	// A defined order used only for identification.
	public IdentifyTrigger[] triggersGround;	// A defined order used only for identification.
	
	public FloatingSystem nextSystem;
	   
	public Transform up, down;
	public float speed = 1.0f;
	
	public int matID = 1;
	// The step
	public bool[] steps;
	
	// If the player is in the area of the step
	public bool inArea;
	/// <summary>
	/// Set by the first qualifying ground touch, so only one step counts per area event.
	/// </summary>
	public bool stepInArea;
	/// <summary>
	/// Index of the area trigger from the latest area event, or -1 if that trigger is not in
	/// triggersArea.
	/// </summary>
	public int areaId;
	
	public Renderer[] rends;
	/// <summary>
	/// mat is given to a renderer when its step lights; def is restored on every renderer at
	/// deactivation.
	/// </summary>
	public Material[] mat, def;
	public Animator[] anims;
	public AudioClip[] clips;
	public AudioClip on, off;
	public RandomSoundTimer source;

	/// <summary>
	/// One-element array that is reused as the clip list handed to source, so each sound call
	/// supplies exactly one clip.
	/// </summary>
	private AudioClip[] clip = new AudioClip[1];
	/// <summary>
	/// Counts steps lit since the last deactivation and selects the next entry in clips.
	/// </summary>
	private int currentClip;

	private Coroutine move;
	
	private void Start()
	{
		// The detectors register themselves on the triggers and are not kept here.
		new FloatingDetector(this, this, triggersArea, true);
		new FloatingDetector(this, this, triggersGround, false);
	
		steps = new bool[triggersArea.Length];
		
		// Stays disabled until OnActivatorEnter, and the handlers ignore events while enabled is
		// false.
		enabled = false;
		this.transform.position = down.position;
	    // def is taken from rends[0] only, so every renderer is reset to that renderer's
	    // materials.
	    def = rends [0].sharedMaterials;
	}
	   
	void DeactivateSystem()
	{
		// Stops repeated deactivation from restarting the downward move, which also ends the
		// cascade along nextSystem.
		if(!enabled)
			return;
		
		if(move != null)
			StopCoroutine(move);

		// enabled is cleared only when the platform reaches down, so detection keeps running
		// during the descent.
		move = StartCoroutine(MoveSystem(down.position, true));
		// Deactivate active steps
		steps = new bool[triggersArea.Length];

		foreach(Renderer r in rends)
			r.sharedMaterials = def;
		
		// Deactivation travels down the chain, and each system's enabled guard stops it where the
		// chain is already down.
		if(nextSystem)
		   nextSystem.DeactivateSystem();

		foreach(Animator anim in anims)
			anim.SetTrigger("Stop");
		currentClip = 0;
	}
	
	void ActivateSystem()
	{
		enabled = true;
		// Snaps to down before rising, so every activation starts from the same place.
		this.transform.position = down.position;
		if(move != null)
			StopCoroutine(move);
		
		move = StartCoroutine(MoveSystem(up.position, false));

		foreach (Animator anim in anims)
		    anim.SetTrigger("Start");
		clip[0] = on;
		source.clips = clip;
		source.OnActivatorEnter();
	}

	IEnumerator MoveSystem(Vector3 pos, bool disable)
	{
		while (true) {
			// Each frame the platform covers deltaTime*speed of the remaining gap. For example,
			// speed 1 at 60 fps closes about 1/60 of it. Because the gap never reaches zero, the
			// loop ends when the squared distance drops below 0.001, which is about 0.032 units,
			// and the position is left there.
			transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
			
			if((transform.position - pos).sqrMagnitude < 0.001f)
				break;
			
			yield return null;
		}
		
		// Only the downward move turns the system off.
		if(disable)
			enabled = false;
	}

#region IActivable
	
	public void OnActivatorEnter () {
		ActivateSystem();
	}
	
	public void OnActivatorRestart () {
		DeactivateSystem();
	}

#endregion
	   
#region IAreaAndGroundSystem
	
	public void OnAreaDetected (IdentifyTrigger c, bool enter) {
	   
		if(!enabled)
			return;
			   
		int id = -1;
		// Linear search, which leaves id at -1 when c is not found.
		for(int i = 0, l = triggersArea.Length; i < l; ++i)
		{
			if(triggersArea[i] == c)
			{
				id = i;
				break;
			}
		}
		
		// Any area enter sets inArea. An exit clears it only when it leaves the area recorded by
		// the previous event.
		if(enter)	// On enter area
		{
			inArea = true;
		}
		else	// on exit area
		{
			if(areaId == id)
				inArea = false;
		}
		
		// Reset step control
		stepInArea = false;
		// areaId is overwritten on both enter and exit, after the check above.
		areaId = id;

	}
	
	public IEnumerator OnGroundDetected (IdentifyTrigger c) {
		
		// Disabled systems ignore ground touches entirely.
		if(!enabled)
			yield break;
		
		// No time for computation
		yield return new WaitForEndOfFrame();
		// should be in the area and not to have used the area already
		if(!inArea || stepInArea)
			yield break;
		
		// Later touches during the same area event are ignored.
		stepInArea = true;
		
		// If the enter is in the same area that the platform
		if(triggersGround[areaId] == c)
		{
			// Stepping on a lit step tears the system down, plays the off clip and ends without
			// the completion check.
			if (steps[areaId]) {
				DeactivateSystem ();
				clip[0] = off;
				source.clips = clip;
				 source.OnActivatorEnter();
				yield break;
			}
			steps[areaId] = true;
			rends[areaId].sharedMaterials = mat;

			// Clips are used in order, one per lit step, so clips must hold at least as many
			// entries as there are steps.
			clip[0] = clips [currentClip];
			source.clips = clip;
			source.OnActivatorEnter ();
			currentClip++;
		}
		
		bool allStepsTaken = true;
		
		// The loop runs to triggersGround.Length while steps is sized from triggersArea, so the
		// two arrays are expected to match in length.
		for(int i = 0, l = triggersGround.Length; i < l; ++i)
		{
			allStepsTaken &= steps[i];
		}
		// The completion check runs after every qualifying touch, including touches on ground that
		// does not match the area.
		if(allStepsTaken  && nextSystem)
			nextSystem.ActivateSystem();
		   
	}

	/// <summary>
	/// Adapter registered on each trigger of one group. Area mode forwards both enters and exits.
	/// Ground mode forwards enters only, as a coroutine started on the host behaviour.
	/// </summary>
	public class FloatingDetector : ITriggerIdentifier
	{
		private MonoBehaviour behaviour;
		private IAreaAndGroundSystem system;
		private bool isArea;
		
		/// <summary>
		/// b hosts the coroutines, s receives the events, and area picks the mode for all of
		/// triggers.
		/// </summary>
		public FloatingDetector(MonoBehaviour b, IAreaAndGroundSystem s, IdentifyTrigger[] triggers, bool area)
		{
			this.behaviour = b;
			this.system = s;
			this.isArea = area;
			
			foreach(IdentifyTrigger t in triggers)
				t.AddTriggerIdentifier(this);
		}
		
		#region ITriggerIdentifier implementation
		
		public void Identify (IdentifyTrigger c, bool enter) {
			
			if(isArea)
			{
				system.OnAreaDetected(c, enter);
			}
			else
			{
				if(enter)
					behaviour.StartCoroutine(system.OnGroundDetected(c));
			}
		}
		
		#endregion
	}
	
#endregion
}
