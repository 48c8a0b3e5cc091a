/*
 * Moves the object by the root-node displacement of the "run_root" animation, while the arrow keys
 * turn it at speed degrees per second. Start samples the clip at its start and at 0.999 to measure
 * one loop's travel, fullDelta. Each LateUpdate moves the transform by the root node's change
 * since the last frame and zeroes the root node.
 */
using UnityEngine;


public class RootNodeMotor : MonoBehaviour
{
	#region Simple rootnode motor
	public float speed = 30;
	
	public Transform rootNode;
	
	public AnimationState motorAnim;
	
	public Vector3 lastDelta;	
	public Vector3 fullDelta;	
	
	public int timesPlayed;
	
	
	#endregion
	
	
	void Start()
	{

		lastDelta = rootNode.transform.localPosition;
		motorAnim = animation["run_root"];
		timesPlayed = 0;
		motorAnim.enabled = true;
		motorAnim.weight = 1;			
		motorAnim.normalizedTime = 0;			
		animation.Sample();			
		lastDelta = rootNode.transform.localPosition;
		motorAnim.normalizedTime = 0.999f;			
		animation.Sample();			
		// fullDelta is the root node's position at the end of the loop minus its position at the
		// start.
		fullDelta = rootNode.transform.localPosition - lastDelta;			
		motorAnim.normalizedTime = 0;			
		animation.Sample();			
		motorAnim.enabled = true;
		animation.Play("run_root");
		
		

		rootNode.transform.localPosition = Vector3.zero;		
		transform.Translate(lastDelta);			
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			transform.Rotate(0, Time.deltaTime * speed, 0);
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			transform.Rotate(0, -Time.deltaTime * speed, 0);
		}
	}

	void LateUpdate()
	{

		// When normalizedTime passes a whole number, the clip has looped. Subtracting fullDelta
		// keeps the step continuous: with fullDelta z=2, lastDelta z=1.9 and the wrapped position
		// z=0.05, lastDelta becomes -0.1 and the move is 0.15.
		int times = Mathf.FloorToInt(motorAnim.normalizedTime);
		if (times > timesPlayed)
		{
			timesPlayed = times;
			lastDelta -= fullDelta;
		}
		Vector3 deltaNow = rootNode.transform.localPosition;
		Vector3 deltaMove = deltaNow - lastDelta;	
		
		// Reset the root node after storing the position change
		rootNode.transform.localPosition = Vector3.zero;
	
		
		transform.Translate(deltaMove);
		lastDelta = deltaNow;
		
		
	}
}
