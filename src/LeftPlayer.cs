/*
 * Drives the left player's leg and boot hinge motors from the W key. Update records whether W is
 * held, and FixedUpdate then either raises the joints (Jump) or folds them (Sit) on each physics
 * step. Start must run first, because it finds the LeftLeg and LeftBoot hinges and turns their
 * motors on.
 */
using UnityEngine;

public class LeftPlayer : MonoBehaviour
{
    public bool Press;
    private HingeJoint2D LegHJ, BootHJ;
    private JointMotor2D LegJM, BootJM;
    public Rigidbody2D BodyRb;

    /// <summary>
    /// Sets the motor speed size for both joints; the sign chosen in Sit or Jump sets the turning
    /// direction.
    /// </summary>
    float force = 600;
    void Start()
    {
        LegJM = new JointMotor2D();
        BootJM = new JointMotor2D();
        LegJM.maxMotorTorque = 10000;
        BootJM.maxMotorTorque = 10000;
        getConponents();
        LegHJ.useMotor = true;
        BootHJ.useMotor = true;
        BodyRb = GameObject.Find("LeftBody").GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            Press = true;
        } else if (Input.GetKeyUp(KeyCode.W))
            Press = false;
    }
    private void FixedUpdate()
    {
        if (Press)
        {
            Jump();
        } else
            Sit();
    }
    void getConponents()
    {
        LegHJ = GameObject.Find("LeftLeg").GetComponent<HingeJoint2D>();
        BootHJ = GameObject.Find("LeftBoot").GetComponent<HingeJoint2D>();
    }
    void Sit()
    {

        LegJM.motorSpeed = -force;
        BootJM.motorSpeed = force;
        // Halts the leg motor past -80 degrees; for example, a joint angle of -85 sets its speed
        // to 0.
        if (LegHJ.jointAngle < -80)
        {
            LegJM.motorSpeed = 0;
   
  
        }
        if (BootHJ.jointAngle > 150)
        {
            LegJM.motorSpeed = 0;
        }

        // JointMotor2D is a struct, so the edited copies only take effect once they are assigned
        // back to the hinges.
        LegHJ.motor = LegJM;
        BootHJ.motor = BootJM;
        
    }
    void Jump()
    {
        LegJM.motorSpeed = force;
        BootJM.motorSpeed = -force;
        if (LegHJ.jointAngle > 0)
        {
            LegJM.motorSpeed = 0;
        }
        if (BootHJ.jointAngle < 0)
        {
            LegJM.motorSpeed = 0;
        }

        LegHJ.motor = LegJM;
        BootHJ.motor = BootJM;
    }
}
