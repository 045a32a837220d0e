/*
 * Shows an outline around this object when the player is near it, by enabling a slightly enlarged
 * copy of its mesh (the outliner) and animating that copy's material color. Update compares the
 * player's position with the object's in the camera parent's local space. The sign of the x
 * difference picks the side, and its size against the distance fields turns the outline on, fades
 * it out, or makes it flash. The On/Off methods only set flags, target colors and a fade
 * direction; LateUpdate applies them each frame and hides the outliner once it has faded to zero.
 * Options and activator callbacks can stop this logic and fade the outline out.
 */
using UnityEngine;

public class Outline : MonoBehaviour, IActivable, IOptions
{
	public Color color = new Color(0, 1, 0.5f, 1);
	public float fadeInDistance = 10;
  public float fadeMaxDistanceUseColor = 1.75f;
  public float fadeMinDistanceUseColor = 1;
	public float fadeOutMaxDistance = 12;
	public bool outlineInDiffZ = true;
	public float zDistance = 2;
	public bool outlineLeft = true;
	public bool outlineRight = true;
	public int queue = 5555;
	[Range(1.01f, 1.5f)]
	public float outlineSize = 1.05f;
	public float flashingSpeed = 1;
	public Vector3 offset;
	public float edgeInflation;
	public GameObject outliner;
	public Material outlineMaterial;
	public bool debug;
  /// <summary>
  /// When false, Update skips all visibility logic and the debug lines, but LateUpdate still
  /// finishes any fade already running.
  /// </summary>
  bool update = true;

  Transform player, cam;
  bool on;
  Color colorTransparent;
  const float doublePI = Mathf.PI * 2;
  bool constant, flashing;
  Color currentColor, colorMin, colorMax;
  Material currentMat;
  /// <summary>
  /// transitionValue is the fade progress in [0,1]; transitionDirection (+1 or -1) tells LateUpdate
  /// which way to move it, at one full fade per second of scaled time.
  /// </summary>
  float transitionValue, transitionDirection;

  public Vector3 debugAngle;

  /// <summary>
  /// Unity calls this when the component is added or reset in the editor. It builds the outliner
  /// once from this object's MeshFilter mesh and the outline material, sizes it, and leaves it
  /// hidden.
  /// </summary>
  void Reset()
  {
    if(outliner == null)
    {
      outliner = new GameObject(name + " Outline", typeof(MeshFilter), typeof(MeshRenderer));
      var outlineT = outliner.transform;
      outlineT.GetComponent<MeshFilter>().sharedMesh = transform.GetComponent<MeshFilter>().sharedMesh;
      outlineT.GetComponent<MeshRenderer>().sharedMaterial = outlineMaterial;
      ReScale();
      outliner.SetActive(false);
    }
  }

  [EditorButton]
  void ReScale()
  {
    Mesh oldMesh = transform.GetComponent<MeshFilter>().sharedMesh;
    var localT = new GameObject().transform;
    localT.parent = transform;
    localT.localPosition = oldMesh.bounds.center;
    localT.localRotation = Quaternion.identity;
    localT.localScale = Vector3.one;

    var outlineT = outliner.transform;

    outlineT.parent = transform;
    outlineT.localPosition = Vector3.zero;
    outlineT.localRotation = Quaternion.identity;
    outlineT.localScale = Vector3.one;
    outlineT.parent = localT;

    localT.localScale = Vector3.one * outlineSize;

    // Setting parent keeps the world transform, so the pivot's scale is baked into the outline's
    // local values before the pivot is destroyed.
    outlineT.parent = transform;
    DestroyImmediate(localT.gameObject);
  }

  [EditorButton]
  void ViewOutline()
  {
    outliner.SetActive(true);
  }

  [EditorButton]
  void HideOutline()
  {
    outliner.SetActive(false);
  }

  void Start()
  {
    Renderer ren = GetComponent<Renderer>();
    ren.material.renderQueue = queue;

    ren = outliner.GetComponent<Renderer>();

    // The outline draws one queue before the object (5554 against 5555 by default). Reading
    // .material gives this renderer its own material instance, so color changes affect only this
    // outline.
    currentMat = ren.material;
    currentMat.renderQueue = queue - 1;
    currentMat.SetFloat("_Amount", edgeInflation);

    // Needs PlayerDot.instance and a main camera that has a parent transform.
    player = PlayerDot.instance.transform;
		cam = Camera.main.transform.parent;

		colorTransparent = new Color(color.r, color.g, color.b, 0);
    OptionsGUI.AddOnOptionsListener(this);
  }

  void Update()
  {
    if (!update)
      return;

    if (player != null)
    {
      // In camera-parent space, x reads as left or right of the object and z as depth.
      Vector3 playerPosition = cam.InverseTransformPoint(player.position);
      Vector3 objPosition = cam.InverseTransformPoint(transform.position + offset);

      float xDistance = playerPosition.x - objPosition.x;
			float zDistance = Mathf.Abs(objPosition.z - playerPosition.z);

      float xHor = Mathf.Abs(xDistance);

      // With outlineInDiffZ true, depth never blocks turning on or off; it only limits flashing
      // further down.
      if (outlineInDiffZ || zDistance < this.zDistance)
      {
        if (!on)
        {
          if ((xDistance < 0 && outlineLeft) || (xDistance > 0 && outlineRight))
          {
            // Turning on needs less than fadeInDistance, but turning off needs more than
            // fadeOutMaxDistance. With the defaults 10 and 12, the outline stays steady while the
            // player moves between 10 and 12.
            if (xHor < fadeInDistance)
            {
              on = true;
              ConstantOn(color);
            }
          }
        }
        else
        {
          // Also turns off when the player is on a disabled side. When xDistance is exactly 0,
          // neither side matches and the state is kept.
          if (((xDistance < 0 && outlineLeft) || (xDistance > 0 && outlineRight)) && xHor > fadeOutMaxDistance || ((xDistance < 0 && !outlineLeft) || (xDistance > 0 && !outlineRight)))
          {
            on = false;
            ConstantOff();
            FlashingOff();
          }
          else if (zDistance < this.zDistance)
          {
            // Flashes only inside the band between fadeMinDistanceUseColor and
            // fadeMaxDistanceUseColor (1 to 1.75 by default) and within zDistance in depth;
            // outside it, the constant outline comes back.
            if (((xDistance < 0 && outlineLeft) || (xDistance > 0 && outlineRight)) && xHor < fadeMaxDistanceUseColor && xHor > fadeMinDistanceUseColor)
            {
							FlashingOn(color, colorTransparent);
            }
            else
            {
              FlashingOff();
            }
          }
        }
      }
      else if (on)
      {
        // Off
        on = false;
        ConstantOff();
        FlashingOff();
      }
    }

    if (debug)
    {
      // Draws 5-unit vertical lines along world x at each threshold distance: color for fade-in
      // and minimum color, black for fade-out, yellow for maximum color.
      Vector3 up = Vector3.up * 5;

      Vector3 posDist = Vector3.zero, p = Vector3.zero;

      p = Vector3.right * fadeInDistance;

      if (outlineLeft)
      {
        posDist = transform.position - p;
        Debug.DrawLine(posDist, posDist + up, color);
      }

      if (outlineRight)
      {
        posDist = transform.position + p;
        Debug.DrawLine(posDist, posDist + up, color);
      }

      p = Vector3.right * fadeOutMaxDistance;

      if (outlineLeft)
      {
        posDist = transform.position - p;
        Debug.DrawLine(posDist, posDist + up, Color.black);
      }

      if (outlineRight)
      {
        posDist = transform.position + p;
        Debug.DrawLine(posDist, posDist + up, Color.black);
      }


      p = Vector3.right * fadeMaxDistanceUseColor;

      if (outlineLeft)
      {
        posDist = transform.position - p;
        Debug.DrawLine(posDist, posDist + up, Color.yellow);
      }

      if (outlineRight)
      {
        posDist = transform.position + p;
        Debug.DrawLine(posDist, posDist + up, Color.yellow);
      }

      p = Vector3.right * fadeMinDistanceUseColor;

      if (outlineLeft)
      {
        posDist = transform.position - p;
        Debug.DrawLine(posDist, posDist + up, color);
      }

      if (outlineRight)
      {
        posDist = transform.position + p;
        Debug.DrawLine(posDist, posDist + up, color);
      }
    }
  }

  void LateUpdate()
  {
    // On & off animation
    if (outliner.activeSelf)
    {
      // The fade advances even while flashing, so FlashingOff can hand over to a fade from the
      // last shown alpha.
      transitionValue = Mathf.Clamp(transitionValue + Time.deltaTime *
                                    transitionDirection, 0, 1);

      if (flashing)
      {
        // The sine is mapped into [0,1] and driven by real time, so the flash keeps going when
        // timeScale is 0; flashingSpeed 1 gives one color cycle per second.
        currentColor = Color.Lerp(colorMin, colorMax, 0.5f *
                                  Mathf.Sin(Time.realtimeSinceStartup *
                                            flashingSpeed * doublePI) + 0.5f);
      }
      else
      {
        currentColor = new Color(color.r, color.g, color.b, color.a * transitionValue);

        // Only the constant branch hides the outliner. A flashing outline stays active until
        // FlashingOff.
        if (!constant && currentColor.a <= 0)
          outliner.SetActive(false);
      }

      currentMat.color = currentColor;
    }
  }

  void ConstantOn(Color color)
  {
    constant = true;
    colorMin = colorMax = color;
    // Keeps any current fade progress, so switching back on during a fade-out rises from the
    // present alpha.
    transitionValue = Mathf.Max(0, transitionValue);
    transitionDirection = 1;
    outliner.SetActive(true);
  }

  void ConstantOff()
  {
    constant = false;
    transitionDirection = -1;
  }

  void FlashingOn(Color color1, Color color2)
  {
    flashing = true;
    colorMin = color1;
    colorMax = color2;
    transitionValue = 1;
    transitionDirection = 1;
    outliner.SetActive(true);
  }

  void FlashingOff()
  {
    flashing = false;
    // Starts the fade from the alpha last written, so the color does not jump; it rises again if
    // the constant outline is still on.
    transitionValue = currentColor.a;
    transitionDirection = constant ? 1 : -1;
  }


  void OnDrawGizmos()
  {
    // Editor-only preview, drawn while not playing, with the debug flag set and rotated by
    // debugAngle.
    if (!Application.isPlaying && debug)
    {
			var center = transform.position + offset;
			Vector3 posDist = Vector3.zero;
			posDist = Vector3.right * fadeInDistance;

			Gizmos.color = color;

      var mat = Gizmos.matrix;

			// Scales a unit cube to fadeInDistance wide and 2 * zDistance deep; offset by half a
			// unit, each enabled side covers 0 to fadeInDistance.
			Gizmos.matrix = Matrix4x4.TRS(center - Vector3.up * 0.2f, Quaternion.Euler(debugAngle), new Vector3(fadeInDistance, 0.1f, zDistance * 2));

      if (outlineLeft)
        Gizmos.DrawCube(Vector3.left * 0.5f, Vector3.one);

      if (outlineRight)
        Gizmos.DrawCube(Vector3.right * 0.5f, Vector3.one);

			Gizmos.matrix = Matrix4x4.TRS(center, Quaternion.Euler(debugAngle), Vector3.one);

			Gizmos.color = Color.green;
			if (outlineLeft)
				Gizmos.DrawSphere(-posDist, 0.1f);

			if (outlineRight)
				Gizmos.DrawSphere(posDist, 0.1f);

			posDist = Vector3.right * fadeMinDistanceUseColor;

      if (outlineLeft)
        Gizmos.DrawSphere(-posDist, 0.1f);

      if (outlineRight)
        Gizmos.DrawSphere(posDist, 0.1f);

      Gizmos.color = Color.yellow;
			posDist = Vector3.right * fadeMaxDistanceUseColor;

      if (outlineLeft)
        Gizmos.DrawSphere(-posDist, 0.1f);

      if (outlineRight)
        Gizmos.DrawSphere(posDist, 0.1f);

			Gizmos.color = Color.black;
			posDist = Vector3.right * fadeOutMaxDistance;

      if (outlineLeft)
        Gizmos.DrawSphere(-posDist, 0.1f);

      if (outlineRight)
        Gizmos.DrawSphere(posDist, 0.1f);

      // Restore matrix
      Gizmos.matrix = mat;
    }
  }

  public void OnActivatorEnter()
  {
    // Stops the logic and fades the outline out until OnActivatorRestart.
    update = false;
    on = false;
    ConstantOff();
    FlashingOff();
  }

  public void OnActivatorRestart()
  {
    update = true;
  }

  public void OnOptionsLoaded(OptionsGUI options)
  {
    OnOptionsChanged(options);
  }
  public void OnOptionsChanged(OptionsGUI options)
  {
    // Turning highlights off stops updates and fades out any outline now shown.
    if(options.highlightObjects)
    {
      update = true;
    }
    else
    {
      update = false;
      on = false;
      ConstantOff();
      FlashingOff();
    }
  }
}
