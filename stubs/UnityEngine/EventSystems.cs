// Stand-in for UnityEngine.EventSystems (Unity is not rebuilt here): only the drag events that
// SteeringWheel takes. The player delivers them.
namespace UnityEngine.EventSystems {

	public class PointerEventData {
		public Vector2 delta;
	}

	public interface IDragHandler {
		void OnDrag (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}
