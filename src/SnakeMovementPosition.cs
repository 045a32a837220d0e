/*
 * One point in a doubly linked path walked by the snake; a null prevPosition or nextPosition marks
 * the first or last point. Add appends a new point after this one, named after the chain's first
 * point with a number. OnDrawGizmos draws each point green at the start, red at the end and yellow
 * in between, with a cyan line to the next point.
 */
using UnityEngine;

public class SnakeMovementPosition : MonoBehaviour
{
    public SnakeMovementPosition prevPosition;
    public SnakeMovementPosition nextPosition;

    public bool firstPosition { get { return prevPosition == null; } }
    public bool lastPosition { get { return nextPosition == null; } }

    void Add(Vector3 position)
    {
        // Calling Add on the first point of a chain named Path creates a point named "Path (1)".
        var go = new GameObject(GetFirstName() + " (" + GetNumberPosition() + ")");
        go.transform.parent = transform.parent;
        go.transform.position = position;
        var pos = go.AddComponent<SnakeMovementPosition>();
        pos.prevPosition = this;
        nextPosition = pos;
    }

    int GetNumberPosition()
    {
        // Counts this point plus every point before it: the third point returns 3.
        var count = 1;

        var prev = prevPosition;
        while (prev != null)
        {
            prev = prev.prevPosition;
            count++;
        }

        return count;
    }

    string GetFirstName()
    {
        var first = this;
        while (first.prevPosition != null)
        {
            first = first.prevPosition;
        }

        return first.gameObject.name;
    }

    void OnDrawGizmos()
    {
        // A lone point with no links draws red, since the last-point check comes first.
        if (lastPosition)
        {
            Gizmos.color = Color.red;
        }
        else if (firstPosition)
        {
            Gizmos.color = Color.green;
        }
        else
        {
            Gizmos.color = Color.yellow;
        }
        Gizmos.DrawSphere(transform.position, 0.25f);

        if (!lastPosition)
        {
            Gizmos.color = Color.cyan;
            Gizmos.DrawLine(transform.position, nextPosition.transform.position);
        }
    }
}
