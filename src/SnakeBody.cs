/*
 * One segment of the snake, linked to its neighbours. prevBody points to older segments and
 * nextBody to newer ones; SnakeHead.tail holds the newest segment, and GetLast walks prevBody to
 * the oldest. Init places a segment on the head's current path point and picks a straight or
 * turning graphic from the pool. Save returns that graphic, and SaveLast removes the oldest
 * segment.
 */
using UnityEngine;

public class SnakeBody : MonoBehaviour
{
    public SnakeHead head;
    public SnakeBody prevBody, nextBody;
    public GameObject[] graphicPrefabs;

    GameObject graphicsGO;

    public void Init(SnakeHead h)
    {
        head = h;
        var current = h.targetPosition;
        var back = current.prevPosition;
        var front = current.nextPosition;

        prevBody = h.tail;
        if (h.tail != null)
            h.tail.nextBody = this;
        h.tail = this;

        transform.parent = h.transform.parent;
        transform.position = current.transform.position;

        // The first point of a path has no previous point, so the head's facing is used instead.
        var direction = back != null ?
                        (transform.position - back.transform.position).normalized
                        :
                        head.transform.forward;
        // Using Vector3.back as up keeps each segment's up axis along -z.
        transform.rotation = Quaternion.LookRotation(direction, Vector3.back);

        // The shown callers call Init only when the head's current point has a next point, so
        // front is set.
        var nextDirection = (front.transform.position - transform.position).normalized;
        var crossDir = Vector3.Cross(direction, nextDirection);

        // The z of the cross product picks the graphic: a turn one way gives index 0, straight
        // gives 1, the other turn gives 2. For example, z=0.7 becomes 1.7, which rounds to 2.
        var graphicIndex = Mathf.RoundToInt(crossDir.z + 1);
        graphicsGO = ExtrasPool.GetObject(graphicPrefabs[graphicIndex]);
        graphicsGO.transform.parent = transform;
        graphicsGO.transform.localPosition = Vector3.zero;
        graphicsGO.transform.localRotation = Quaternion.identity;
        graphicsGO.transform.localScale = Vector3.one;
    }

    public void Save()
    {
        if (graphicsGO != null)
        {
            graphicsGO.transform.parent = RuntimeObjectHolder.instance;
            ExtrasPool.SaveObject(graphicsGO);
        }
    }

    public void SaveLast()
    {
        var last = GetLast();
        // The segment one step newer loses its link back and becomes the new oldest.
        if (last.nextBody != null)
            last.nextBody.prevBody = null;

        last.Save();

        last.transform.parent = RuntimeObjectHolder.instance;
        last.nextBody = last.prevBody = null;
        ExtrasPool.SaveObject(last.gameObject);
    }

    public SnakeBody GetLast()
    {
        var last = this;
        // Walks toward older segments, so each call costs one step per segment.
        while (last.prevBody != null)
        {
            last = last.prevBody;
        }
        return last;
    }
}
