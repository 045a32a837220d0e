using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Grid puzzle: stepping on a tile toggles it and its four neighbours. Once every tile is lit, it
/// activates nextSystem and opens the door.
/// </summary>
public class FlippingSystem : MonoBehaviour, IAreaAndGroundSystem, IActivable {

	public IdentifyTrigger[] triggersArea;	// A defined order used only for identification.
	public IdentifyTrigger[] triggersGround;	// A defined order used only for identification.

	public FlippingSystem nextSystem;
	public AnimableObject door;

	public Transform up;
	public float speed = 1.0f;

	public int width;
	public Renderer[] rends;
	public Material mat, def;

	// The step
	public bool[] steps;

	// If the player is in the area of the step
	public bool inArea;
	public bool stepInArea;

	public int areaId;
	public bool solved;

	private Coroutine move;

	private void Start()
	{
		new FloatingSystem.FloatingDetector(this, this, triggersArea, true);
		new FloatingSystem.FloatingDetector(this, this, triggersGround, false);
		
		// One flag per area trigger. triggersArea, triggersGround and rends must share the same
		// index order and length.
		steps = new bool[triggersArea.Length];
		
		// Stays disabled until activated. Both detector callbacks ignore input while disabled.
		enabled = false;
		// The first renderer's material is kept as the unlit look that toggled-off tiles return
		// to.
		def = rends[0].material;
	}

	void ActivateSystem()
	{
		enabled = true;
		
		if(move != null)
			StopCoroutine(move);
		
		// Rises to up.position and stays enabled afterwards.
		move = StartCoroutine(MoveSystem(up.position, false));
	}

	/// <summary>
	/// Moves a fraction of the remaining distance each frame and stops within about 0.03 units
	/// (sqrMagnitude below 0.001).
	/// </summary>
	IEnumerator MoveSystem(Vector3 pos, bool disable)
	{
		while (true) {
			transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
			
			if((transform.position - pos).sqrMagnitude < 0.001f)
				break;
			
			yield return null;
		}
		
		if(disable)
			enabled = false;
	}

	#region IAreaAndGroundSystem implementation
	
	public void OnAreaDetected (IdentifyTrigger c, bool enter) {

		if(solved || !enabled)
			return;

		int id = -1;
		for(int i = 0, l = triggersGround.Length; i < l; ++i)
		{
			if(triggersArea[i] == c)
			{
				id = i;
				break;
			}
		}

		if(enter)	// On enter area
		{
			inArea = true;
			// Remembers the last area entered, so leaving an older area does not clear inArea.
			areaId = id;
		}
		else	// on exit area
		{
			if(areaId == id)
				inArea = false;
		}

		// Reset step control
		stepInArea = false;

	}

	public IEnumerator OnGroundDetected (IdentifyTrigger c) {
	
		if(solved || !enabled)
			yield break;
		
		// No time for computation
		yield return new WaitForEndOfFrame();
		// should be in the area and not to have used the area already
		if(!inArea || stepInArea)
			yield break;

		// Only one step counts per area visit. Entering or leaving an area resets this.
		stepInArea = true;
		
		// If the enter is in the same area that the platform
		if(triggersGround[areaId] == c)
		{
			// Tiles are row-major with width tiles per row. Rows above or below that fall outside
			// steps are skipped by ToggleStep.
			ToggleStep(areaId-width);
			
			// Left neighbour only if it is on the same row. With width 3 and areaId 3, 2/3=0 and
			// 3/3=1, so tile 2 is not toggled.
			if((areaId-1)/width == areaId/width)
			{
				ToggleStep(areaId-1);
			}
			
			ToggleStep(areaId);
			
			// With width 3 and areaId 2, 3/3=1 and 2/3=0, so tile 3 on the next row is not
			// toggled.
			if((areaId+1)/width ==  areaId/width)
				ToggleStep(areaId+1);
			
			ToggleStep(areaId+width);
		}

		// An empty steps array counts as all taken.
		bool allStepsTaken = true;
		for(int i = 0, l = steps.Length; i < l; ++i)
		{
			allStepsTaken &= steps[i];
		}
		solved = allStepsTaken;

		if(allStepsTaken && nextSystem)
			nextSystem.ActivateSystem();

		if(allStepsTaken && door)
		{
			door.OnActivatorEnter();
		}
	}

	void ToggleStep(int step)
	{
		// Neighbours off the top or bottom edge give out-of-range indices, which are ignored here.
		if(step < 0 || step >= steps.Length)
			return;

		if(steps[step] == true)
		{
			steps[step] = false;
			rends[step].material = def;
		}
		else
		{
			steps[step] = true;
			rends[step].material = mat;
		}
	}
	
	#endregion

	#region IActivable implementation
	
	public void OnActivatorEnter () {
		ActivateSystem ();
	}
	
	public void OnActivatorRestart () {
	}
	
	#endregion
}
