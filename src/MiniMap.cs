using UnityEngine;

// The UI map whose children the markers are: north up, centred on the world origin.
public class MiniMap : MonoBehaviour
{
	// Map units to one world unit.
	public float zoomLevel = 1f;

	public Vector2 TransformPosition(Vector3 position)
	{
		return new Vector2(position.x * zoomLevel, position.z * zoomLevel);
	}

	// Holds an out-of-bounds marker on the map's edge.
	public Vector2 MarkerOnBorder(Vector2 point)
	{
		Rect rect = GetComponent<RectTransform>().rect;
		return new Vector2(Mathf.Clamp(point.x, rect.min.x, rect.max.x), Mathf.Clamp(point.y, rect.min.y, rect.max.y));
	}

	// A yaw turns clockwise seen from above, a UI rotation anticlockwise.
	public Vector3 TransformRotation(Vector3 rotation)
	{
		return new Vector3(0, 0, -rotation.y);
	}
}
