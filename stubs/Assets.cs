// Stand-ins for bought assets: the vehicle controllers (RCCCarControllerV2, VehicleControl) and the minimap (bl_MiniMap, bl_MMCompass), with only the fields the scripts set.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool canControl;
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
}

public class VehicleControl : MonoBehaviour {
	public bool activeControl;
}

public class bl_MiniMap : MonoBehaviour {
	public GameObject m_Target;
}

public class bl_MMCompass : MonoBehaviour {
	public Transform Target;
}
