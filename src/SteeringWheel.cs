using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen steering wheel. Dragging sideways turns it, held within maximumSteeringAngle, and once
/// let go it turns back to the centre. GameManager polls GetClampedValue in wheel mode.
/// </summary>
public class SteeringWheel : MonoBehaviour, IDragHandler, IPointerUpHandler {

	public float maximumSteeringAngle = 200f;
	public float degreesPerPixel = 1f;
	// Degrees per second on the way back to the centre.
	public float wheelReleasedSpeed = 300f;
	float wheelAngle;
	bool wheelBeingHeld;

	// Update is called once per frame
	void Update () {
		if (!wheelBeingHeld) {
			wheelAngle = Mathf.MoveTowards (wheelAngle, 0, wheelReleasedSpeed * Time.deltaTime);
		}
	}

	public void OnDrag (PointerEventData eventData)
	{
		wheelBeingHeld = true;
		wheelAngle = Mathf.Clamp (wheelAngle + eventData.delta.x * degreesPerPixel, -maximumSteeringAngle, maximumSteeringAngle);
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		wheelBeingHeld = false;
	}

	/// <summary>
	/// The wheel's angle over its maximum, -1 to 1.
	/// </summary>
	public float GetClampedValue ()
	{
		return wheelAngle / maximumSteeringAngle;
	}
}
