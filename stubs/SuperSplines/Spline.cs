// Stand-in for the SuperSplines asset: a path through the spline's child nodes, in order, taken
// as straight pieces and measured by length, with each node's custom value blended between nodes.
using UnityEngine;

public class Spline : MonoBehaviour
{
    /// <summary>Point on the path at t (0 start, 1 end) of its length.</summary>
    public Vector3 GetPositionOnSpline(float t)
    {
        int i;
        float k = Locate(t, out i);
        return Vector3.Lerp(Node(i).position, Node(i + 1).position, k);
    }

    /// <summary>Facing the way of travel at t.</summary>
    public Quaternion GetOrientationOnSpline(float t)
    {
        int i;
        Locate(t, out i);
        return Quaternion.LookRotation(Node(i + 1).position - Node(i).position);
    }

    public float GetCustomValueOnSpline(float t)
    {
        int i;
        float k = Locate(t, out i);
        return Mathf.Lerp(Value(i), Value(i + 1), k);
    }

    Transform Node(int i) { return transform.GetChild(i); }

    float Value(int i)
    {
        SplineNode node = Node(i).GetComponent<SplineNode>();
        return node != null ? node.customValue : 0;
    }

    // Finds the piece that holds t and the share of that piece already passed.
    float Locate(float t, out int piece)
    {
        float length = 0;
        for (int i = 0; i + 1 < transform.childCount; i++) length += Vector3.Distance(Node(i).position, Node(i + 1).position);
        float left = Mathf.Clamp01(t) * length;
        for (piece = 0; piece + 2 < transform.childCount; piece++)
        {
            float part = Vector3.Distance(Node(piece).position, Node(piece + 1).position);
            if (left <= part) break;
            left -= part;
        }
        float last = Vector3.Distance(Node(piece).position, Node(piece + 1).position);
        return last > 0 ? Mathf.Clamp01(left / last) : 0;
    }
}

public class SplineNode : MonoBehaviour
{
    public float customValue;
}

namespace SplineUtilities
{
    public static class SplineUtils
    {
        /// <summary>Once, the only mode the riders use, keeps the value between start and end.</summary>
        public static float WrapValue(float v, float start, float end, WrapMode wrapMode)
        {
            return Mathf.Clamp(v, start, end);
        }
    }
}
