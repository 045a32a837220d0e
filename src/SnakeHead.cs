/*
 * Drives a snake hazard that runs three attacks of rising difficulty along random chains of
 * SnakeMovementPosition points, then deactivates its parent. Init activates the parent and calls
 * SetNextAttack. SetNextAttack picks a path, places the head at its start and starts
 * SpawnIndicator, which shows pooled indicators along the path before setting lastStep.
 * FixedUpdate then runs MoveSnake once per attackStepTime: the snake grows one pooled segment per
 * step while moving, then shrinks from the oldest end once the path ends. When the last segment
 * goes, the next attack is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnakeHead : MonoBehaviour
{
    /// <summary>
    /// Set by the last Awake; SnakeModuleController reaches the head through it.
    /// </summary>
    public static SnakeHead instance { get; private set; }
    public SnakeMovementPosition targetPosition;
    public SnakeMovementPosition[] easy;
    public SnakeMovementPosition[] medium;
    public SnakeMovementPosition[] hard;
    public SnakeBody tail;
    public Transform tailGraphics;
    public GameObject bodyPrefab;
    public GameObject indicatorPrefab;

    [Range(0.017f, 1)]
    public float attackStepTime = 0.1f;
    [Range(0.017f, 10)]
    public float delayBetweenAttacks = 1;
    [Range(0.017f, 1)]
    public float indicatorStepTime = 0.1f;
    [Range(0.017f, 10)]
    public float delayAfterIndication = 1;

    bool returning;
    GameObject headGraphics;

    /// <summary>
    /// The time the next step is measured from; float.MaxValue pauses stepping until SpawnIndicator
    /// sets it.
    /// </summary>
    float lastStep = float.MinValue;
    int currentDifficulty = -1;

    void Awake()
    {
        instance = this;
        headGraphics = transform.GetChild(0).gameObject;
        // Hidden until Init; while its parent is inactive, neither FixedUpdate nor coroutines run.
        transform.parent.gameObject.SetActive(false);
    }

    public void Init()
    {
        lastStep = Time.time;
        // Reset to -1 so the increment in SetNextAttack starts at easy (0).
        currentDifficulty = -1;
        transform.parent.gameObject.SetActive(true);
        SetNextAttack();
    }

    void FixedUpdate()
    {
        if (lastStep == float.MaxValue)
        {
            return;
        }

        // Catches up on missed steps: with attackStepTime 0.1 and 0.25 s elapsed, two steps run,
        // lastStep advances by 0.2 and 0.05 carries over.
        while (Time.time - lastStep >= attackStepTime)
        {
            lastStep += attackStepTime;
            MoveSnake();
        }
    }

    void MoveSnake()
    {
        if (targetPosition.nextPosition != null)
        {
            // The new segment sits on the point the head is leaving, before targetPosition
            // advances.
            var body = ExtrasPool.GetObject(bodyPrefab).GetComponent<SnakeBody>();
            body.Init(this);

            targetPosition = targetPosition.nextPosition;
            transform.rotation = Quaternion.LookRotation((targetPosition.transform.position - transform.position).normalized, Vector3.back);
            transform.position = targetPosition.transform.position;

            // move tail
            var tail = this.tail.GetLast();
            // The tail graphic sits 4 units behind the oldest segment along that segment's forward
            // axis.
            tailGraphics.position = tail.transform.position - tail.transform.forward * 4;
            if (tail.nextBody != null)
                tailGraphics.rotation = tail.nextBody.transform.rotation;
        }
        // end movement
        else if (tail != null)
        {
            var tail = this.tail.GetLast();

            // When the newest segment is also the oldest, it is removed, tail is cleared and the
            // next attack is scheduled.
            if (this.tail == tail)
            {
                tailGraphics.position = this.tail.transform.position;
                tailGraphics.rotation = this.tail.transform.rotation;
                this.tail.SaveLast();

                this.tail = null;
                SetNextAttack();
            }
            else
            {
                tailGraphics.position = tail.transform.position;
                // nextBody exists here because the oldest segment differs from the newest.
                tailGraphics.rotation = tail.nextBody.transform.rotation;
                // Removes the oldest segment, so the snake shrinks by one each step.
                this.tail.SaveLast();
            }
        }
    }

    void SetNextAttack()
    {
        // Stepping pauses until the indicator coroutine releases it.
        lastStep = float.MaxValue;

        currentDifficulty++;
        // Values below 0 clamp to easy. After the hard attack (2) the count reaches 3 and the
        // snake's parent is deactivated, ending the sequence.
        if (currentDifficulty < 0)
        {
            currentDifficulty = 0;
        }
        else if (currentDifficulty >= 3)
        {
            transform.parent.gameObject.SetActive(false);
            return;
        }

        switch (currentDifficulty)
        {
            case 0:
                targetPosition = easy[Random.Range(0, easy.Length)];
                break;
            case 1:
                targetPosition = medium[Random.Range(0, medium.Length)];
                break;
            case 2:
                targetPosition = hard[Random.Range(0, hard.Length)];
                break;
            default:
                break;
        }

        // Random.Range with ints returns 0 or 1, so the path is turned by 0 or 180 degrees about
        // z.
        transform.parent.localEulerAngles = Vector3.forward * 180 * Random.Range(0, 2);
        // Set after the rotation, so the head lands on the chosen point's rotated world position.
        transform.position = targetPosition.transform.position;

        StartCoroutine(SpawnIndicator());
    }

    IEnumerator SpawnIndicator()
    {
        yield return new WaitForSeconds(delayBetweenAttacks);

        // Walks the whole path, placing one indicator every indicatorStepTime.
        var target = targetPosition;
        var gos = new List<GameObject>();
        while (target != null)
        {
            var go = ExtrasPool.GetObject(indicatorPrefab);
            go.transform.parent = transform.parent;
            go.transform.position = target.transform.position;
            gos.Add(go);

            var anim = go.GetComponent<Animator>();
            anim.Play("Indicator");

            target = target.nextPosition;

            yield return new WaitForSeconds(indicatorStepTime);
        }

        yield return new WaitForSeconds(delayAfterIndication);

        // Movement begins delayAfterIndication seconds after the last indicator appears.
        lastStep = Time.time;

        // Indicators go back to the pool 1.5 s after the last one appeared; with
        // delayAfterIndication 1, that is 0.5 s more.
        yield return new WaitForSeconds(1.5f - delayAfterIndication);

        foreach (var go in gos)
        {
            go.transform.parent = RuntimeObjectHolder.instance;
            ExtrasPool.SaveObject(go);
        }
    }

    [EditorButton]
    void MoveToNext()
    {
        if (targetPosition.nextPosition != null)
        {
            var body = ExtrasPool.GetObject(bodyPrefab).GetComponent<SnakeBody>();
            body.Init(this);

            targetPosition = targetPosition.nextPosition;
            transform.rotation = Quaternion.LookRotation((targetPosition.transform.position - transform.position).normalized, Vector3.back);
            transform.position = targetPosition.transform.position;
        }
    }

    [EditorButton]
    void MoveToPrev()
    {
        if (targetPosition.prevPosition != null)
        {
            targetPosition = targetPosition.prevPosition;
            transform.position = targetPosition.transform.position;
            if (targetPosition.prevPosition != null)
            {
                transform.rotation = Quaternion.LookRotation((targetPosition.transform.position - targetPosition.prevPosition.transform.position).normalized, Vector3.back);
            }

            if (tail != null)
            {
                var old = tail;
                // The segment just older than the removed one becomes the newest.
                tail = tail.prevBody;
                old.Save();
                old.transform.parent = RuntimeObjectHolder.instance;
                ExtrasPool.SaveObject(old.gameObject);
            }
        }
    }

    [EditorButton]
    void MoveToLast()
    {
        // Each call moves one point, so the loop ends at the path's last point.
        while (targetPosition.nextPosition != null)
        {
            MoveToNext();
        }
    }

    [EditorButton]
    void MoveToFirst()
    {
        while (targetPosition.prevPosition != null)
        {
            MoveToPrev();
        }
    }
}
