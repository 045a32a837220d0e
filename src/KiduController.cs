/*
 * Drives a character Animator from the camera's normalized position. During a first phase of
 * nextStateDelay seconds, Y only climbs toward 1. After that, holding the camera inside the dead
 * zone for deadZoneTimer seconds raises Y, and leaving the zone lowers it; X follows the camera
 * only while Y sits at minYValue. A subtitle tween plays in when Y nearly reaches 1 and out when
 * the camera leaves the zone. The menu uses Hide, Show and ResetAnim to switch the character
 * through its animator triggers.
 */
using UnityEngine;

public class KiduController : MonoBehaviour
{
    public string paramNameX;
    public string paramNameY;

    public float minYValue;
    public float deadZone;
    public float deadZoneTimer;

    public Animator kidu;

    public Camera3D cam;

    public UIPlayTween subtitleTweener;

    /// <summary>
    /// Direction of Y change per second: +1 rises toward 1 and -1 falls toward minYValue.
    /// </summary>
    float centerYValue = 1;
    int paramHashX;
    int paramHashY;

    int whiteHash;
    int blackHash;

    float currentYValue;

    bool initialState = true;
    float inDeadZoneTime;

    public float initialStateDuration = 3;
    
    public float nextStateDelay = 6;

    bool subtitleOn;

    #region MonoBehaviour methods
    void Awake()
    {
        paramHashX = Animator.StringToHash(paramNameX);
        paramHashY = Animator.StringToHash(paramNameY);
        whiteHash = Animator.StringToHash("White");
        blackHash = Animator.StringToHash("Black");
    }

    void Start()
    {
        kidu.SetFloat(paramHashY, minYValue);
        // The first phase lasts nextStateDelay seconds; initialStateDuration only sets how fast Y
        // climbs during it.
        Invoke("InitialStateEnd", nextStateDelay);
    }

    void Update()
    {
        float paramX = 0;
        if (initialState)
        {
            // Example: with initialStateDuration 3, Y climbs about a third per second and is
            // capped at 1.
            currentYValue = Mathf.Min(currentYValue + Time.deltaTime / initialStateDuration, 1);
        }
        else
        {
            paramX = cam.normalPosition.x;

            if (Mathf.Abs(paramX) < deadZone)
            {
                inDeadZoneTime += Time.deltaTime;

                // The timer resets whenever the camera leaves the zone, so only an unbroken stay
                // counts.
                if(inDeadZoneTime > deadZoneTimer)
                {
                    centerYValue = 1;
                    paramX = 0;                    
                }
            }
            else
            {
                inDeadZoneTime = 0;
                centerYValue = -1;
                HideSubtitle();
            }          

            // Y moves one unit per second in either direction, clamped to [minYValue, 1].
            currentYValue = Mathf.Clamp(currentYValue + Time.deltaTime * centerYValue, minYValue, 1);

            // X is zeroed unless Y has fully dropped, so sideways movement shows only once Y is at
            // its minimum.
            if(currentYValue > minYValue)
            {
                paramX = 0;

                if(currentYValue >= 0.99f)
                {
                    ShowSubtitle();
                }
            }
        }

        // Both parameters are damped over 0.1 seconds rather than set directly.
        kidu.SetFloat(paramHashX, paramX, 0.1f, Time.deltaTime);
        kidu.SetFloat(paramHashY, currentYValue, 0.1f, Time.deltaTime);
    }

    public void ShowSubtitle()
    {
        // The subtitleOn flag stops per-frame calls from replaying the tween.
        if (subtitleOn)
        {
            return;
        }

        subtitleOn = true;

        subtitleTweener.Play(true);
    }

    public void HideSubtitle()
    {
        if (!subtitleOn)
        {
            return;
        }

        subtitleOn = false;

        subtitleTweener.Play(false);
    }
    #endregion

    #region Private methods
    void InitialStateEnd()
    {
        initialState = false;
    }
    #endregion

    #region Public methods
    public void Hide()
    {
        kidu.SetTrigger(blackHash);

        // Disabling the component stops Update, so the camera no longer drives the animator.
        enabled = false;

        HideSubtitle();
    }

    public void Show()
    {
        Invoke("ShowWithDelay", 0.9f);     
    }

    void ShowWithDelay()
    {
        kidu.SetTrigger(whiteHash);

        enabled = true;
    }

    public void ResetAnim()
    {
        // Plays the "Black" state directly and forces the subtitle out without checking
        // subtitleOn.
        kidu.Play(blackHash);
        subtitleOn = false;
        subtitleTweener.Play(false);
    }
    #endregion
}
