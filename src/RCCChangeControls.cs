/*
 * Chooses how the car is steered by setting two flags on the sibling RCCCarControllerV2:
 * accelerometer, steering wheel, or neither for buttons. Start applies the inspector-chosen type,
 * and ChangeControl cycles accelerometer, steering, buttonsControl, then back.
 */
using UnityEngine;

[RequireComponent(typeof(RCCCarControllerV2))]
public class RCCChangeControls : MonoBehaviour {

	private RCCCarControllerV2 _RCCCarControllerV2;

	public ControlType _ControlType;

	// Use this for initialization
	void Start () {
	
		// Cached first, because ChangeToType writes through this reference.
		_RCCCarControllerV2 = GetComponent<RCCCarControllerV2>();

		ChangeToType(_ControlType);

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// A ControlType value outside these three leaves the type unchanged.
	/// </summary>
	public void ChangeControl()
	{

		if(_ControlType == ControlType.accelorometer)
		{
			ChangeToType(ControlType.steering);
		}
		else if(_ControlType == ControlType.steering)
		{
			ChangeToType(ControlType.buttonsControl);
		}
		else if(_ControlType == ControlType.buttonsControl)
		{
			ChangeToType(ControlType.accelorometer);
		}

	}


	private void ChangeToType(ControlType m_Type)
	{
		_ControlType = m_Type;

		Debug.Log("Changing Control To:" + m_Type);

		switch(_ControlType)
		{
		case ControlType.accelorometer:					
			_RCCCarControllerV2.useAccelerometerForSteer = true;
			_RCCCarControllerV2.steeringWheelControl = false;
			break;
		case ControlType.steering:
			_RCCCarControllerV2.useAccelerometerForSteer = false;
			_RCCCarControllerV2.steeringWheelControl = true;
			break;
		// Buttons mode is just both flags cleared.
		case ControlType.buttonsControl:
			_RCCCarControllerV2.useAccelerometerForSteer = false;
			_RCCCarControllerV2.steeringWheelControl = false;
			break;
		}

	}


	
}
