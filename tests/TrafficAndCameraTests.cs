/*
 * Checks the traffic AI and the camera and effect scripts by sending Unity messages such as Start,
 * Update, LateUpdate, OnGUI and trigger events by hand. The traffic tests feed colliders or target
 * fields to the front sensor, then read what it and the AIComponent decide. The camera tests set
 * Time.unscaledDeltaTime or Time.time and compare positions and angles with expected values to
 * three decimals.
 */
using System;
using DigitalOpus.MB.Core;
using UnityEngine;
using Xunit;
using static Host;

public class TrafficTests
{
    public TrafficTests() { NewScene(); }

    /// <summary>
    /// Every thing is placed 7 units high, so the asserted distances show that height is left out:
    /// a thing at x 3, z 4 is expected at 5, not at its three-dimensional length.
    /// </summary>
    static Collider Thing(string name, float x, float z)
    {
        var thing = Add<Collider>(name);
        thing.transform.position = new Vector3(x, 7, z);
        return thing;
    }

    [Fact]
    public void TheFrontSensorTracksOneTargetWithinThirty()
    {
        var engine = Add<AICarEngine>("AI");
        engine.speed = 100;
        var sensor = Add<AIFrontSensor>("FrontSensor-calculated");
        var box = sensor.gameObject.AddComponent<BoxCollider>();
        sensor.AICarEngineLocalization = engine.gameObject;
        sensor.hookPoint = sensor.transform;
        Send("Start");
        // Before anything enters, the sensor reports the text zero obstacles and a distance of 0.
        Assert.Equal(("zero obstacles", 0f), (sensor.DetectedObject, sensor.distanceToObstacle));

        var truck = Thing("Truck", 3, 4);
        sensor.gameObject.SendMessage("OnTriggerEnter", truck);
        Send("Update");
        Assert.Equal(("Truck", 5f), (sensor.DetectedObject, sensor.distanceToObstacle));
        Assert.Same(truck.gameObject, sensor.DetectedObj);
        // After an Update with engine speed 100, the sensor's box collider has size 2, 1, 1 and
        // centre x 0.55.
        Assert.Equal(new Vector3(2, 1, 1), box.size);
        Assert.Equal(0.55f, box.center.x, 5);

        // An exit while the truck is 5 away keeps it as the target; only after it moves to 12 and
        // an Update does the next exit clear the target.
        sensor.gameObject.SendMessage("OnTriggerExit", truck);
        Assert.Same(truck.gameObject, sensor.DetectedObj);
        truck.transform.position = new Vector3(0, 0, 12);
        Send("Update");
        sensor.gameObject.SendMessage("OnTriggerExit", truck);
        Assert.Null(sensor.DetectedObj);
        Assert.Equal("zero obstacles", sensor.DetectedObject);

        // A target that moves to 31, past the 30 limit, is dropped on the next Update without any
        // exit being sent.
        sensor.gameObject.SendMessage("OnTriggerEnter", truck);
        truck.transform.position = new Vector3(0, 0, 31);
        Send("Update");
        Assert.Equal(("zero obstacles", 0f), (sensor.DetectedObject, sensor.distanceToObstacle));
    }

    [Theory]
    [InlineData("red", "lightDetectobj")]
    [InlineData("green", "zero obstacles")]
    public void ATrafficLightCountsOnlyWhileRed(string status, string detected)
    {
        // A light object named lightDetectobj 10 ahead is reported by name while red and ignored
        // while green, both after Update and after OnTriggerStay.
        var sensor = Add<AIFrontSensor>("FrontSensor-security");
        sensor.AICarEngineLocalization = Add<AICarEngine>().gameObject;
        sensor.hookPoint = sensor.transform;
        var light = Thing("lightDetectobj", 0, 10);
        light.gameObject.AddComponent<StreetLights>().lightStatus = status;
        Send("Start");
        sensor.gameObject.SendMessage("OnTriggerEnter", light);
        Send("Update");
        Assert.Equal(detected, sensor.DetectedObject);
        sensor.gameObject.SendMessage("OnTriggerStay", light);
        Assert.Equal(detected, sensor.DetectedObject);
    }

    AIComponent ai;
    AIFrontSensor front, security;
    AIAreaSensor area;

    /// <summary>
    /// Builds an AI car with its own engine at the given speed, an area sensor reporting 2
    /// obstacles, and front and security sensors that share the engine and hang from the car's
    /// transform.
    /// </summary>
    void Car(float speed)
    {
        ai = Add<AIComponent>();
        ai.AICarEngineLocalization = Add<AICarEngine>().gameObject;
        ai.AICarEngineLocalization.GetComponent<AICarEngine>().speed = speed;
        ai.areaSensorObj = (area = Add<AIAreaSensor>()).gameObject;
        ai.frontSensorCObj = (front = Add<AIFrontSensor>("Front")).gameObject;
        ai.frontSensorSObj = (security = Add<AIFrontSensor>("Security")).gameObject;
        ai.MainCarCollider = Obj("Body");
        front.AICarEngineLocalization = security.AICarEngineLocalization = ai.AICarEngineLocalization;
        front.hookPoint = security.hookPoint = ai.transform;
        area.amountOfObstacles = 2;
        Send("Start");
    }

    /// <summary>
    /// Sets the front sensor's target fields directly instead of through triggers, then runs one
    /// AIComponent Update so the decision can be read at once.
    /// </summary>
    void Ahead(string name, float distance, string tag = "Untagged")
    {
        front.DetectedObj = Thing(name, 0, distance).gameObject;
        front.DetectedObj.tag = tag;
        front.DetectedObject = name;
        front.distanceToObstacle = distance;
        ai.gameObject.SendMessage("Update");
    }

    [Theory]
    [InlineData(false, false, false, "Left&Front")]
    [InlineData(true, false, false, "Right&Front")]
    [InlineData(false, true, false, "Right&Front")]
    [InlineData(false, false, true, "Left&Front")]
    [InlineData(true, true, true, "Wait")]
    public void ABlockedWayIsAvoidedByTheFreeSide(bool rear, bool left, bool right, string command)
    {
        Car(50);
        ai.gameObject.SendMessage("Update");
        // With nothing ahead the car follows its points, counts the area sensor's 2 obstacles and
        // has a brakeTorqueCheck of 2.5.
        Assert.Equal(("navigateToPoints", 2, 2.5f), (ai.commandToCar, ai.DetectedObstacles, ai.brakeTorqueCheck));

        (area.RearObjDetected, area.LeftObjDetected, area.RightObjDetected) = (rear, left, right);
        security.DetectedObject = "Truck";
        Ahead("Truck", 20);

        // The command follows the blocked sides: none blocked gives Left&Front, a blocked rear or
        // left gives Right&Front, a blocked right gives Left&Front, and all three give Wait.
        Assert.Equal(command, ai.commandToCar);
        // The truck adds a third obstacle, its distance of 20 is copied into ValueFromFrontSensor
        // and brakeTorqueCheck rises to 152.5; the side flags are copied from the area sensor.
        Assert.Equal((3, 20f, 152.5f), (ai.DetectedObstacles, ai.ValueFromFrontSensor, ai.brakeTorqueCheck));
        Assert.Equal((rear, left, right), (ai.RearObjDetected, ai.LeftObjDetected, ai.RightObjDetected));
    }

    [Fact]
    public void ARedLightAheadQueuesTheCarsBehindIt()
    {
        // A red light 15 ahead tags the car's body dontAvoidMe without adding to its 2 obstacles,
        // and turning the light green tags the body AvoidMe again.
        Car(0);
        ai.gameObject.SendMessage("Update");
        var light = Thing("lightDetectobj", 0, 15).gameObject.AddComponent<StreetLights>();
        light.lightStatus = "red";
        front.gameObject.SendMessage("OnTriggerEnter", light.collider);
        front.gameObject.SendMessage("Update");
        ai.gameObject.SendMessage("Update");
        Assert.Equal("dontAvoidMe", ai.MainCarCollider.tag);
        Assert.Equal(2, ai.DetectedObstacles);

        light.lightStatus = "green";
        front.gameObject.SendMessage("Update");
        ai.gameObject.SendMessage("Update");
        Assert.Equal("AvoidMe", ai.MainCarCollider.tag);

        // A fresh car that sees a car tagged dontAvoidMe 8 ahead takes the same tag and keeps
        // navigating to its points, so the queue grows behind the light.
        Car(0);
        Ahead("Car", 8, "dontAvoidMe");
        Assert.Equal("dontAvoidMe", ai.MainCarCollider.tag);
        Assert.Equal("navigateToPoints", ai.commandToCar);
    }

    [Theory]
    [InlineData(1.9f, true)]
    [InlineData(-1.9f, true)]
    [InlineData(5, false)]
    [InlineData(-5, false)]
    public void ACarIsStoppedBelowTwo(float speed, bool stopped)
    {
        // Speeds of 1.9 and -1.9 count as stopped and 5 and -5 do not; CarStopped is preset to the
        // opposite value so the assertion shows that Update set it.
        Car(speed);
        ai.CarStopped = !stopped;
        ai.gameObject.SendMessage("Update");
        Assert.Equal(stopped, ai.CarStopped);
    }

    [Theory]
    [InlineData("dontAvoidMe", "dontAvoidMe")]
    [InlineData("Untagged", "Mine")]
    public void ThePlayersCarTakesTheQueueTagWhileTouchingIt(string tag, string taken)
    {
        // The player's two colliders copy a dontAvoidMe tag from what they touch but keep Mine for
        // an untagged thing, and on exit both become AvoidMe either way.
        var player = Add<AIPlayerVehicle>();
        player.Collider1 = Obj("Collider1");
        player.Collider2 = Obj("Collider2");
        player.Collider1.tag = player.Collider2.tag = "Mine";
        var other = Thing("Other", 0, 0);
        other.tag = tag;
        player.gameObject.SendMessage("OnTriggerEnter", other);
        Assert.Equal((taken, taken), (player.Collider1.tag, player.Collider2.tag));
        player.gameObject.SendMessage("OnTriggerStay", other);
        Assert.Equal(taken, player.Collider2.tag);
        player.gameObject.SendMessage("OnTriggerExit", other);
        Assert.Equal(("AvoidMe", "AvoidMe"), (player.Collider1.tag, player.Collider2.tag));
    }
}

public class CameraAndEffectTests
{
    public CameraAndEffectTests() { NewScene(); }

    /// <summary>
    /// Compares each axis to three decimal places, because the positions come from trigonometry and
    /// damping in floats.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    /// <summary>
    /// Every camera target stands at 1, 2, 3 and faces a yaw of 90 degrees.
    /// </summary>
    static Transform Target()
    {
        var target = Obj("Target").transform;
        target.position = new Vector3(1, 2, 3);
        target.eulerAngles = new Vector3(0, 90, 0);
        return target;
    }

    [Fact]
    public void SmoothFollowStaysBehindTheTargetsDampedYaw()
    {
        var follow = Add<SmoothFollow>();
        // Without a target, LateUpdate leaves the camera at the origin.
        follow.gameObject.SendMessage("LateUpdate");
        Near(Vector3.zero, follow.transform.position);

        follow.target = Target();
        Time.unscaledDeltaTime = 0.1f;
        // After 0.1 seconds the yaw has covered 27 of the 90 degrees and the height 1.4 of the
        // final 7, and the camera sits 10 behind the target along that partial yaw.
        Send("LateUpdate");
        Assert.Equal(27, follow.transform.eulerAngles.y, 2);
        float yaw = 27 * Mathf.Deg2Rad;
        Near(new Vector3(1 - 10 * (float)Math.Sin(yaw), 1.4f, 3 - 10 * (float)Math.Cos(yaw)), follow.transform.position);

        // A one-second step settles it: 10 behind along yaw 90 puts x at 1 - 10 = -9, and the
        // height is 5 above the target's 2.
        Time.unscaledDeltaTime = 1;
        Send("LateUpdate");
        Near(new Vector3(-9, 7, 3), follow.transform.position);
        Assert.Equal(90, follow.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void CameraStandartFollowsTheTargetsYaw()
    {
        var camera = Add<CameraStandart>();
        camera.target = Target();
        Time.unscaledDeltaTime = 0.02f;
        // A 0.02-second frame turns the camera only part way, somewhere from 0.5 to 30 degrees.
        Send("Update");
        Assert.InRange(camera.transform.eulerAngles.y, 0.5f, 30);

        Time.unscaledDeltaTime = 10;
        // Three 10-second frames settle it 5 behind the target at the target's height, at -4, 2,
        // 3, facing yaw 90.
        for (int frame = 0; frame < 3; frame++) Send("Update");
        Near(new Vector3(-4, 2, 3), camera.transform.position);
        Assert.Equal(90, camera.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void CarCamAroundOrbitsTheTarget()
    {
        var camera = Add<CarCamAround>();
        camera.target = Target();
        Time.unscaledDeltaTime = 1;
        // After one second the camera orbits 5 from the target at -75 degrees and 1.25 high, and
        // its forward axis points at 1, 0, 3, the target's spot at ground height.
        Send("LateUpdate");
        float angle = -75 * Mathf.Deg2Rad;
        Near(new Vector3(1 - 5 * (float)Math.Sin(angle), 1.25f, 3 - 5 * (float)Math.Cos(angle)), camera.transform.position);
        Near(new Vector3(1, 0, 3) - camera.transform.position, camera.transform.forward * (new Vector3(1, 0, 3) - camera.transform.position).magnitude);
    }

    [Fact]
    public void MovingEffectsAdvanceWithTime()
    {
        var rotate = Add<Rotate>();
        rotate.speed = new Vector3(0, 90, 0);
        var scroll = Add<SetScrollSpeed>();
        scroll.gameObject.AddComponent<Renderer>();
        scroll.speed = 2;
        var back = Add<SetScrollSpeed>();
        back.gameObject.AddComponent<Renderer>();
        back.speed = 2;
        back.flipDirection = true;
        var mover = Add<MB_ExampleMover>();
        mover.axis = 1;
        Send("Start");
        // The starting yaw after Start is only required to lie from 0 to 90, so the turn is
        // checked relative to it.
        float start = rotate.transform.eulerAngles.y;
        Assert.InRange(start, 0, 90);

        // Two frames of 0.5 seconds make one second: 90 degrees of turn at 90 per second, and an
        // _EnvTimer of 2 at speed 2, negated when flipDirection is set.
        Time.unscaledDeltaTime = 0.5f;
        // Time.time is set to π/6, whose sine is 0.5; the expected mover position for axis 1 has y
        // 2.5, half of 5.
        Time.time = (float)Math.PI / 6;
        Send("Update");
        Send("Update");

        Assert.Equal(start + 90, rotate.transform.eulerAngles.y, 2);
        Assert.Equal(2, scroll.renderer.material.GetFloat("_EnvTimer"), 4);
        Assert.Equal(-2, back.renderer.material.GetFloat("_EnvTimer"), 4);
        Near(new Vector3(5, 2.5f, 5), mover.transform.position);
    }

    [Fact]
    public void TheBakeButtonBakesWithFreshResults()
    {
        var target = Obj("Target");
        var mesh = target.AddComponent<MB3_MeshBaker>();
        var textures = target.AddComponent<MB3_TextureBaker>();
        var bake = Add<BakeTexturesAtRuntime>();
        bake.target = target;
        Send("OnGUI");
        Assert.Null(textures.textureBakeResults);

        GUI.clickedButton = "Combine textures & build combined mesh";
        // The click has to create a result material and bake results shared by the texture and
        // mesh bakers, and the log must show CreateAtlases, ClearMesh and Apply in that order.
        var log = Log(() => Send("OnGUI"));

        Assert.NotNull(textures.resultMaterial);
        Assert.NotNull(textures.textureBakeResults);
        Assert.Same(textures.textureBakeResults, mesh.textureBakeResults);
        Assert.Matches("CreateAtlases[^$]*ClearMesh[^$]*Apply", log);
    }

    [Fact]
    public void SkinnedBoundsFollowTheBones()
    {
        var lone = Add<MB2_UpdateSkinnedMeshBoundsFromBones>();
        // With no SkinnedMeshRenderer on its object, Start logs a Need to attach message and the
        // later Update must not throw.
        Assert.Contains("Need to attach", Log(() => Send("Start")));
        Send("Update");

        var smr = Obj("Skin").AddComponent<SkinnedMeshRenderer>();
        // With the renderer at x 10 and bones at 10, 1, 0 and 12, 3, 4, the bones span 0 to 2, 1
        // to 3 and 0 to 4 in local space, giving centre 1, 2, 2 and size 2, 2, 4.
        smr.transform.position = new Vector3(10, 0, 0);
        smr.bones = new[] { Obj("Hip").transform, Obj("Head").transform };
        smr.bones[0].position = new Vector3(10, 1, 0);
        smr.bones[1].position = new Vector3(12, 3, 4);
        smr.gameObject.AddComponent<MB2_UpdateSkinnedMeshBoundsFromBones>();
        smr.gameObject.SendMessage("Start");
        smr.gameObject.SendMessage("Update");
        Near(new Vector3(1, 2, 2), smr.localBounds.center);
        Near(new Vector3(2, 2, 4), smr.localBounds.size);

        // Moving the second bone to x 14 widens the local x span to 0 to 4, so the next Update
        // moves the centre x to 2.
        smr.bones[1].position = new Vector3(14, 3, 4);
        smr.gameObject.SendMessage("Update");
        Near(new Vector3(2, 2, 2), smr.localBounds.center);
    }

    [Fact]
    public void ThePlayServiceButtonConnectsThePlayer()
    {
        var example = Add<JSUseExample>();
        example.gameObject.AddComponent<PlayServiceSignIn>();
        // The Connect button and the PlayerDisconected message each produce their own log line.
        GUI.clickedButton = "Connect";
        Assert.Contains("Player Connected Event received", Log(() => Send("OnGUI")));
        Assert.Contains("Player Disconected Event received", Log(() => example.gameObject.SendMessage("PlayerDisconected")));
    }
}
