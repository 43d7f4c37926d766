/*
 * Helpers on the transform hierarchy: one destroys each child object of a transform, the other
 * finds the screen rectangle bounding a rect's projected corners.
 */
using UnityEngine;

public static class Extensions
{
    public static void DestroyChildren(this Transform transform)
    {
        // Counting down means a child dropped from the list when destroyed shifts no index still
        // to be visited.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// The screen rectangle that holds the rect's four corners as the camera sees them.
    /// </summary>
    public static Rect GetScreenRect(this RectTransform rectTransform, Camera camera)
    {
        Vector3[] corners = new Vector3[4];
        rectTransform.GetWorldCorners(corners);

        // Min and max start at the first corner, so the loop can only widen them; visiting that
        // corner again changes nothing.
        Vector2 min = camera.WorldToScreenPoint(corners[0]);
        Vector2 max = min;
        foreach (Vector3 corner in corners)
        {
            Vector2 point = camera.WorldToScreenPoint(corner);
            min = new Vector2(Mathf.Min(min.x, point.x), Mathf.Min(min.y, point.y));
            max = new Vector2(Mathf.Max(max.x, point.x), Mathf.Max(max.y, point.y));
        }

        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }
}
