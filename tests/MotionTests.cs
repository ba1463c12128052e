/*
 * Tests three motion components by building game objects in code, setting their fields and inputs,
 * and calling their lifecycle methods by hand (Start before Update or LateUpdate). Each test then
 * checks the resulting velocity, transform or projection numerically.
 */
using System;
using UnityEngine;
using Xunit;

public class TiltBallTests : HostTest
{
    private static RollABall Ball()
    {
        var ball = new GameObject("ball");
        ball.AddComponent<Rigidbody>();
        // Extents of 0.5 make the ball's radius 0.5, which the rolling test relies on.
        ball.AddComponent<Collider>().bounds = new Bounds { extents = new Vector3(0.5f, 0.5f, 0.5f) };
        var roll = ball.AddComponent<RollABall>();
        roll.speed = 10f;
        // Start is called directly because there is no engine loop to call it.
        roll.Start();
        return roll;
    }

    [Fact]
    public void DeviceTiltBecomesAHorizontalForce()
    {
        var roll = Ball();
        Input.acceleration = new Vector3(0.5f, -1f, 0f);
        roll.Update();
        var velocity = roll.GetComponent<Rigidbody>().velocity;
        Assert.True(velocity.x > 0f);
        Assert.Equal(0f, velocity.y);
        // Checking the ratio rather than absolute values keeps the test independent of speed and
        // frame time.
        Assert.Equal(0.5f, velocity.z / velocity.x, 5);
    }

    [Fact]
    public void RollingAQuarterCircumferenceTurnsAQuarterTurn()
    {
        var roll = Ball();
        // With radius 0.5 the circumference is π, so moving π/4 along x is a quarter
        // circumference.
        roll.transform.position = new Vector3((float)Math.PI / 4f, 0f, 0f);
        roll.LateUpdate();
        var up = roll.transform.up;
        Assert.Equal(1f, up.x, 4);
        Assert.Equal(0f, up.y, 4);
        Assert.Equal(0f, up.z, 4);
    }
}

public class FollowCameraTests : HostTest
{
    [Fact]
    public void TheCameraNearsTheTargetWithoutPassingItAndKeepsZ()
    {
        var follow = new GameObject("camera").AddComponent<SmoothFollow2D>();
        follow.transform.position = new Vector3(0f, 0f, -10f);
        follow.target = new GameObject("target").transform;
        follow.target.position = new Vector3(4f, 2f, 0f);
        follow.Start();
        var previous = follow.transform.position;
        // Each frame the camera must move toward the target without overshooting it, and after 200
        // frames it must be within 0.001 of it.
        for (var frame = 0; frame < 200; frame++)
        {
            follow.Update();
            var now = follow.transform.position;
            Assert.InRange(now.x, previous.x, 4f);
            Assert.InRange(now.y, previous.y, 2f);
            Assert.Equal(-10f, now.z);
            previous = now;
        }
        Assert.Equal(4f, previous.x, 3);
        Assert.Equal(2f, previous.y, 3);
    }
}

public class ObliqueNearTests : HostTest
{
    [Fact]
    public void APointOnThePlaneLandsOnTheNearPlane()
    {
        var camera = new GameObject("camera").AddComponent<Camera>();
        var projection = new Matrix4x4();
        // The single-index setter is column-major, so [11] and [14] fill the perspective terms in
        // row 3 and column 3.
        projection[0] = projection[5] = 1.732f;
        projection[10] = -1.0006f;
        projection[11] = -1f;
        projection[14] = -0.6002f;
        camera.projectionMatrix = projection;
        var view = new Matrix4x4();
        view[0] = view[5] = view[10] = view[15] = 1f;
        view[14] = -10f;
        camera.worldToCameraMatrix = view;
        var oblique = camera.gameObject.AddComponent<ObliqueNear>();
        oblique.plane = new GameObject("ground").transform;
        oblique.plane.position = new Vector3(0f, -1f, 0f);

        oblique.OnPreCull();

        // The point has the plane's height of -1.
        var onPlane = view.MultiplyPoint(new Vector3(2f, -1f, 3f));
        var clip = camera.projectionMatrix * new Vector4(onPlane.x, onPlane.y, onPlane.z, 1f);
        // A normalized depth of -1 is the near plane.
        Assert.Equal(-1f, clip.z / clip.w, 4);
    }
}
