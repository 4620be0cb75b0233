// Stand-in for the EVP vehicle physics package (not rebuilt here): the car's inputs, printed when
// they change, the chase camera's target, and the engine sound component.
using UnityEngine;

namespace EVP {

	public class VehicleController : MonoBehaviour {
		float steer, throttle;

		public float steerInput {
			get { return steer; }
			set { steer = Engine.Changed (steer, value, name + " steer " + value); }
		}

		public float throttleInput {
			get { return throttle; }
			set { throttle = Engine.Changed (throttle, value, name + " throttle " + value); }
		}
	}

	public class VehicleCameraController : MonoBehaviour {
		Transform followed;

		public Transform target {
			get { return followed; }
			set {
				followed = value;
				Engine.Print (name + " targets " + value.name);
			}
		}
	}

	public class VehicleAudio : MonoBehaviour {
	}
}
