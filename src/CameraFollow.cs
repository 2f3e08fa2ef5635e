/*
 * Moves the camera smoothly after a target, fits its viewport to a 768 by 1280 reference aspect,
 * sets the global time scale and switches the background between two colours.
 */
using UnityEngine;

public class CameraFollow : SingletonComponent<CameraFollow> {
	
	public float interpVelocity;
	public float minDistance;
	public float followDistance;
	public GameObject target;
	public Vector3 offset;
	Vector3 targetPos;

    Color blueColor;
    Color yellowColor;

    Camera camera;
    public float time = 1.5f;

	// Use this for initialization
	void Start () {
        blueColor = new Color32(0, 219, 255, 255);
        yellowColor = new Color32(252, 199, 0, 255);
        calculateSize();
		targetPos = transform.position;
        // This sets the time scale for the whole game, not just the camera. The default is 1.5.
        Time.timeScale = time;
        camera = gameObject.GetComponent<Camera>();
	}
	
    private void FixedUpdate()
    {
        if (target)
        {
            Vector3 posNoZ = transform.position;
            // The target's z is copied in, so the direction has no z part and the camera follows
            // only in x and y.
            posNoZ.z = target.transform.position.z;

            Vector3 targetDirection = (target.transform.position - posNoZ);

            // The speed grows with distance, at 10 units per second for each unit away. The step
            // is then blended 25% toward the goal plus offset, so the camera eases in as it
            // closes.
            interpVelocity = targetDirection.magnitude * 10f;

            targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime);

            transform.position = Vector3.Lerp(transform.position, targetPos + offset, 0.25f);
        }
    }

    void calculateSize()
    {
        // Example: a 1080 by 1920 screen gives tx 1.40625 and ty 1.5, so the rect height is
        // 0.9375, anchored at the bottom.
        float tx = Screen.width / 768f;
        float ty = Screen.height / 1280f;
        // Uses Camera.main, because the camera field is only assigned later in Start.
        Camera.main.rect = new Rect(0, 0, 1, tx / ty);
    }

    /// <summary>
    /// Anything other than YELLOW gives blue. The camera field must have been set in Start before
    /// this is called.
    /// </summary>
    public void ChangeColor(CameraColor clr)
    {
        if (clr == CameraColor.YELLOW)
        {
            camera.backgroundColor = yellowColor;
        }
        else
        {
            camera.backgroundColor = blueColor;
        }
    }
}

public enum CameraColor
{
	YELLOW, BLUE
}
