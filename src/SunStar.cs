/*
 * Turns its object about z without end, at its starting z angle plus 10 degrees per second.
 */
using UnityEngine;

public class SunStar : MonoBehaviour {
    Quaternion rotation;
	// Use this for initialization
	void Start () 
	{
		rotation = gameObject.GetComponent<Transform>().rotation;        
	}

    void FixedUpdate()
    {
        // At a starting angle of 0 this is 10 degrees per second. The x and y terms are added each
        // step without time scaling.
        this.transform.Rotate(rotation.eulerAngles.x, rotation.eulerAngles.y, (rotation.eulerAngles.z + 10) * Time.deltaTime);
    }
	
}
