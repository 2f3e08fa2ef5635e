using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

// The engine's stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class RulesTests
{
	[Fact]
	public void DataIOBuffersUntilSaveAndReadsMissingKeysAsEmpty ()
	{
		PlayerPrefs.Path = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".json");
		DataIO.DelAll ();
		DataIO.AddInt ("stars", 3);
		DataIO.AddStr ("rate", "yes");
		DataIO.AddInt ("", 1);
		// Before DataSave, reads see neither buffered value.
		Assert.Equal (0, DataIO.ReadDataInt ("stars"));
		Assert.Equal ("", DataIO.ReadDataStr ("rate"));

		DataIO.DataSave ();
		// Setting the same path again plays the part of a restart before reading back.
		PlayerPrefs.Path = PlayerPrefs.Path;
		Assert.Equal (3, DataIO.ReadDataInt ("stars"));
		Assert.Equal ("yes", DataIO.ReadDataStr ("rate"));
		// The empty key reads 0 even though 1 was added under it and saved.
		Assert.Equal (0, DataIO.ReadDataInt (""));
		Assert.Equal ("", DataIO.ReadDataStr ("missing"));
	}

	[Fact]
	public void FastActionRunsEachActionOnceInOrder ()
	{
		List<string> calls = new List<string> ();
		Action a = () => calls.Add ("a"), b = () => calls.Add ("b");
		FastAction actions = new FastAction ();
		actions.Add (b);
		actions.Add (a);
		actions.Add (b);
		// Removing a lambda that was never added has no effect and does not throw.
		actions.Remove (() => calls.Add ("unknown"));
		actions.Call ();
		// The repeated Add of b is ignored, and b keeps its first place ahead of a.
		Assert.Equal (new [] { "b", "a" }, calls);

		actions.Remove (b);
		actions.Call ();
		Assert.Equal (new [] { "b", "a", "a" }, calls);
	}

	[Fact]
	public void LegMotorsStraightenOnPressCrouchOnReleaseAndStopAtLimits ()
	{
		Host.Reset ();
		foreach (string body in new [] { "LeftBody", "RightBody" }) {
			// Both bodies get a Rigidbody2D, and both player scripts share one object.
			new GameObject (body).AddComponent<Rigidbody2D> ();
		}
		HingeJoint2D leftLeg = new GameObject ("LeftLeg").AddComponent<HingeJoint2D> ();
		HingeJoint2D leftBoot = new GameObject ("LeftBoot").AddComponent<HingeJoint2D> ();
		HingeJoint2D rightLeg = new GameObject ("RightLeg").AddComponent<HingeJoint2D> ();
		HingeJoint2D rightBoot = new GameObject ("RightBoot").AddComponent<HingeJoint2D> ();
		GameObject rig = new GameObject ("Rig");
		rig.AddComponent<LeftPlayer> ();
		rig.AddComponent<RightPlayer> ();
		Func<float[]> speeds = () => new [] { leftLeg.motor.motorSpeed, leftBoot.motor.motorSpeed, rightLeg.motor.motorSpeed, rightBoot.motor.motorSpeed };

		Host.Run (0.02f);
		Assert.True (leftLeg.useMotor && rightBoot.useMotor);
		// With no key held, the legs crouch: the left leg at -600 and its boot at 600, with the
		// right side mirrored.
		Assert.Equal (new [] { -600f, 600f, 600f, -600f }, speeds ());

		// W drives the left rig and UpArrow drives the right.
		Host.Press (KeyCode.W);
		Host.Press (KeyCode.UpArrow);
		Host.Run (0.04f);
		Assert.Equal (new [] { 600f, -600f, -600f, 600f }, speeds ());
		leftLeg.jointAngle = 5;
		rightBoot.jointAngle = 5;
		Host.Run (0.02f);
		// At angle 5 both legs stop while the boots keep turning.
		Assert.Equal (new [] { 0f, -600f, 0f, 600f }, speeds ());

		Host.Release (KeyCode.W);
		Host.Release (KeyCode.UpArrow);
		leftLeg.jointAngle = -85;
		rightBoot.jointAngle = -155;
		Host.Run (0.04f);
		// When released at these angles, the legs hold at 0 while the boots run back the other
		// way.
		Assert.Equal (new [] { 0f, 600f, 0f, -600f }, speeds ());
		leftLeg.jointAngle = -10;
		Host.Run (0.02f);
		// Once the left leg leaves its limit, its crouching motor resumes at -600.
		Assert.Equal (-600f, leftLeg.motor.motorSpeed);
	}
}
