/*
 * Moves a UI marker across a MiniMap every frame so it follows a world Transform. It can clamp the
 * marker to the map border, scale it with the map's zoom and turn it to match the target's
 * rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapMarker : MonoBehaviour
{
	public bool targetPlayer;
	public bool keepInBounds = true;
	public Transform target;
	
	public bool lockScale;
	public bool lockRotation;
	public float minScale = 1f;
	
	private MiniMap map;
	private RectTransform myRectTransform;
	
	void Start()
	{
		if (targetPlayer)
		{
			target = GameObject.Find("Player").transform;
		}
		
		map = GetComponentInParent<MiniMap>();
		myRectTransform = GetComponent<RectTransform>();
	}
	
	/// <summary>
	/// LateUpdate runs after every Update, so the target has already moved this frame when the
	/// marker reads its position.
	/// </summary>
	void LateUpdate()
	{
		Vector2 newPos = map.TransformPosition(target.position);
		
		// Keep the marker locked on the map perimiter if the target goes out of bounds
		if (keepInBounds)
		{
			newPos = map.MarkerOnBorder(newPos);
		}
		
		if (!lockScale)
		{
			float zoom = Mathf.Max(minScale, map.zoomLevel);
			myRectTransform.localScale = new Vector3(zoom, zoom, 1);
		}
		if (!lockRotation)
		{
			myRectTransform.localEulerAngles = map.TransformRotation(target.eulerAngles);
		}
		
		myRectTransform.localPosition = newPos;
	}
}
