using UnityEngine;
using UnityEngine.Events;

public abstract class ExtrasState : MonoBehaviour
{
    public Vector3 cameraAxis;
    public Vector3 cameraOffset;
    public Vector3 cameraFront;
    public Vector3 cameraUp;
    public string cameraAnimation;

    protected Animator anim;
    protected Rigidbody rig;
    protected Collider col;

    public abstract void Move();

    /// <summary>
    /// Private Awake; a subclass defining its own Awake hides this one.
    /// </summary>
    void Awake()
    {
        anim = GetComponent<Animator>();
        rig = GetComponent<Rigidbody>();
        col = GetComponent<Collider>();
    }

    void OnTriggerEnter(Collider c)
    {
        // A zone carrying a state switches a player on the IgnorePlayer layer to the player's own
        // state of the same type.
        if (c.gameObject.layer == Layers.IgnorePlayer)
        {
            var state = c.GetComponent<ExtrasPlayerState>();
            if (state != null)
            {
                var newState = state.ChangeState(GetType());
                // The camera switches even when the state was already active or not found.
                newState.ChangeCamera();
            }
        }
    }

    public virtual void ChangeCamera()
    {
        ExtraCameraMovement.SwitchView(cameraAxis, cameraOffset, cameraAnimation);
    }
}
