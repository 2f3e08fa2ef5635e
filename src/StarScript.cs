/*
 * Spins its object about z at its starting z angle plus 250 degrees per second, and destroys the
 * object two seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class StarScript : MonoBehaviour {
    Quaternion rotation;
	// Use this for initialization
	void Start () 
	{
		rotation = gameObject.GetComponent<Transform>().rotation;   	
        StartCoroutine(waittodelete());      
	}

    void FixedUpdate()
    {
        // Example: a starting z of 20 turns at 270 degrees per second. The x and y terms are
        // applied each step without time scaling.
        this.transform.Rotate(rotation.eulerAngles.x, rotation.eulerAngles.y, (rotation.eulerAngles.z + 250) * Time.deltaTime);
    }
	
	IEnumerator waittodelete()
	{
		yield return new WaitForSeconds(2f);
		DestroyImmediate(gameObject);
	}
}
