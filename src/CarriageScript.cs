/*
 * Moves a row of carriages sideways from the pointer's horizontal screen position and spins their
 * wheels to match. Start caches the carriage and wheel transforms and places the row. SetCarriages
 * later changes how many carriages are shown and enables movement, and StopCarriages freezes it.
 * On each physics step the pointer offset becomes a step of a target x. That target is clamped to
 * a range chosen by the carriage count, and the rigidbody eases toward it. A static Instance
 * exposes the first CarriageScript found in the scene.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class CarriageScript : MonoBehaviour 
{
	private static CarriageScript instance;

	/// <summary>
	/// One entry per child carriage; entry n-1 holds the x range allowed when n carriages are
	/// active.
	/// </summary>
	private CarriageScript.InclinationValues[] inclinationValues;

	private bool initialized = false;
	private Transform[] carriages;
	private Transform[][] wheels;
	private float wheelRotAngle;
	
	private int numberOfCarriages = 3;
	private Vector3 wheelsRotAxis = new Vector3(0.0f, 0.0f, 1.0f);
	private float minInclination;
	private float maxInclination;
	private float lerpSpeed = 4.0f;
	private float accelerationMultiplier = 3.0f;
	
	private float accelerationValue;
	private Vector3 inclinationPosition;
	public bool canMove = false;
	Vector3 movePosition;
	DeviceOrientation currentOrientation = DeviceOrientation.LandscapeLeft;
	
	public static CarriageScript Instance
	{
		get
		{
			return instance;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		InitializeThis();
		SetThis();
	}

	/// <summary>
	/// Initializes the this.
	/// </summary>
	private void InitializeThis()
	{
		if(initialized)
			return;
		
		// FindObjectOfType returns the first active CarriageScript in the scene, which need not be
		// this component when several exist.
		instance = FindObjectOfType(typeof(CarriageScript)) as CarriageScript;
		if(instance != null)
		{
			initialized = true;
		}
	}

	/// <summary>
	/// Sets the carriages.
	/// </summary>
	/// <param name='numberOfActiveCarriages'>
	/// Number of active carriages.
	/// </param>
	public void SetCarriages(int numberOfActiveCarriages)
	{
		numberOfCarriages = numberOfActiveCarriages;
		SetThis();
		canMove = true;
	}

	/// <summary>
	/// Stops the carriages acceleration.
	/// </summary>
	public void StopCarriages()
	{
		canMove = false;
		accelerationValue = 0.0f;
	}
	
	private struct InclinationValues
	{
		public float minValue;
		public float maxValue;
	}
	
	private void SetThis()
	{
        // The count must lie in 1..childCount; an out-of-range value leaves the previous setup
        // unchanged.
        if (numberOfCarriages < 1 || numberOfCarriages > this.transform.childCount)
        {
            return;
        }

        if (carriages == null)
        {
            // Built once, from children named "0", "1", ... up to childCount-1, each with wheels
            // at "Wheel/0" and "Wheel/1"; later calls reuse these arrays.
            carriages = new Transform[this.transform.childCount];
            wheels = new Transform[this.transform.childCount][];

            for (int i = 0; i < wheels.Length; i++)
            {
                wheels[i] = new Transform[2];
            }

            for (int i = 0; i < this.transform.childCount; i++)
            {
                carriages[i] = this.transform.FindChild(i.ToString());
                wheels[i][0] = carriages[i].Find("Wheel/0");
                wheels[i][1] = carriages[i].Find("Wheel/1");
            }
        }

		if(inclinationValues == null)
		{
			// Ranges widen to the left as carriages are added: min starts at 5 and drops 13.66667
			// per carriage while max stays 37.66666, so with 3 carriages entry 2 is
			// -22.33334..37.66666.
			inclinationValues = new InclinationValues[carriages.Length];
			inclinationValues[0].minValue = 5.0f;
			inclinationValues[0].maxValue = 37.66666f;
			
			for(int i = 1; i < inclinationValues.Length; i++)
			{
				inclinationValues[i].minValue = inclinationValues[i - 1].minValue - 13.66667f;
				inclinationValues[i].maxValue = inclinationValues[i - 1].maxValue;
			}
		}
		
		// Everything is switched on first so that carriages hidden by an earlier, larger count
		// come back before the excess ones are hidden again.
		this.gameObject.SetActiveRecursively(true);
		
		for(int i = numberOfCarriages; i < carriages.Length; i++ )
		{
			carriages[i].gameObject.SetActiveRecursively(false);
		}
		
		Vector3 pos = this.transform.position;
		// Shifts the row so the middle carriage sits under the camera; with 3 carriages index 3/2
		// = 1 is aligned, and with 2 carriages index 1 is too.
		pos.x += Camera.main.transform.position.x - carriages[numberOfCarriages / 2].position.x;
		rigidbody.position = pos;
		inclinationPosition = pos;

        minInclination = inclinationValues[numberOfCarriages - 1].minValue;
        maxInclination = inclinationValues[numberOfCarriages - 1].maxValue;
	}
	
	private void GetAccelerationValue()
	{
		if(currentOrientation != Input.deviceOrientation && 
			Input.deviceOrientation != DeviceOrientation.FaceDown && 
				Input.deviceOrientation != DeviceOrientation.FaceUp &&
				Input.deviceOrientation != DeviceOrientation.Unknown)
		{
			currentOrientation = Input.deviceOrientation;
            
		}
		
		// Get tilt value in the X axis from the pointer position
		if (canMove)
			accelerationValue = Input.mousePosition.x / (Screen.width / 2.0f) - 1.0f;
		
		// Maps pointer x to -1..1: x 0 gives -1, half the screen width gives 0, full width gives
		// 1, and the clamp covers a pointer off screen. When canMove is false the previous value
		// is kept, which is 0 after StopCarriages.
		accelerationValue = Mathf.Clamp(accelerationValue, -1.0f, 1.0f);
		
		// The target advances by the value on every fixed step, so a pointer held at the right
		// edge moves it 1 unit per step until it reaches maxInclination.
		inclinationPosition.x = Mathf.Clamp(inclinationPosition.x + accelerationValue, minInclination, maxInclination);
		
		// Easing toward the target by deltaTime*lerpSpeed each step smooths the motion, so the
		// rigidbody lags the target instead of jumping to it.
		movePosition = Vector3.Lerp(rigidbody.position, inclinationPosition, Time.deltaTime * lerpSpeed);
		rigidbody.MovePosition(movePosition);

        // Strictly inside the range the wheel speed follows the pointer; at either limit the
        // target cannot move, so the speed eases back to 0 and the wheels stop.
        if (inclinationPosition.x < maxInclination && inclinationPosition.x > minInclination)
        {
            wheelRotAngle = Mathf.Lerp(wheelRotAngle, accelerationValue, Time.deltaTime * lerpSpeed);
        }
        else
        {
            wheelRotAngle = Mathf.Lerp(wheelRotAngle, 0.0f, Time.deltaTime * lerpSpeed);
        }
		
		// Only the active carriages' wheels are turned, and scaling by timeScale stops the
		// rotation when timeScale is 0.
		for (int i = 0; i < numberOfCarriages; i++)
		{
			wheels[i][0].RotateAroundLocal(wheelsRotAxis, wheelRotAngle / -2.0f * Time.timeScale);
			wheels[i][1].RotateAroundLocal(wheelsRotAxis, wheelRotAngle / -2.0f * Time.timeScale);
		}
	}

	public int GetNumberOfCarriages
	{
		get
		{
			return numberOfCarriages;
		}
	}
	
	// Called every fixed physics step
	void FixedUpdate () 
	{
		GetAccelerationValue();
	}
}
