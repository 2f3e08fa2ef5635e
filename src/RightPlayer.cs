/*
 * Mirrors the left player for the Up Arrow key, using the RightLeg and RightBoot hinges with every
 * motor sign and angle limit reversed. Update tracks whether the key is held, and FixedUpdate then
 * calls Jump or Sit on each physics step. Start must find the hinges and turn their motors on
 * before FixedUpdate runs.
 */
using UnityEngine;

public class RightPlayer : MonoBehaviour
{
    public bool Press;
    private HingeJoint2D LegHJ, BootHJ;
    private JointMotor2D LegJM, BootJM;
    public Rigidbody2D BodyRb;
    /// <summary>
    /// Sets the motor speed size; a positive leg speed folds this leg, which is the reverse of the
    /// left player.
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
        BodyRb = GameObject.Find("RightBody").GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            Press = true;
        }
        else if (Input.GetKeyUp(KeyCode.UpArrow))
            Press = false;
    }
    private void FixedUpdate()
    {
        if (Press)
        {
            Jump();
        }
        else
            Sit();
    }
    void getConponents()
    {
        LegHJ = GameObject.Find("RightLeg").GetComponent<HingeJoint2D>();
        BootHJ = GameObject.Find("RightBoot").GetComponent<HingeJoint2D>();
    }
    void Sit()
    {

        LegJM.motorSpeed = force;
        BootJM.motorSpeed = -force;

        // Halts the leg motor past 80 degrees; for example, a joint angle of 85 sets its speed to
        // 0.
        if (LegHJ.jointAngle > 80)
        {
            LegJM.motorSpeed = 0;
     
        }
        if (BootHJ.jointAngle < -150)
        {
            LegJM.motorSpeed = 0;
        }
       

        // JointMotor2D is a struct, so the changes reach the hinges only through these
        // assignments.
        LegHJ.motor = LegJM;
        BootHJ.motor = BootJM;
    }
    void Jump()
    {
        LegJM.motorSpeed = -force;
        BootJM.motorSpeed = force;
        if (LegHJ.jointAngle < 0)
        {
            LegJM.motorSpeed = 0;
        }
        if (BootHJ.jointAngle > 0)
        {
            LegJM.motorSpeed = 0;
        }
        LegHJ.motor = LegJM;
        BootHJ.motor = BootJM;
    }
}
