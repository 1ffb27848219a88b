/*
 * Drives the example scene through the same per-line Program.Play path the console host uses and
 * checks its movement, camera, spawning, pushing and restart behaviour. The constructor registers
 * and loads scene1test, then plays one empty line, so the first Frame rebuilds the scene and runs
 * every Start. Because GameObject.all, Input and Application are static, this rebuild stops one
 * test's objects from reaching the next. Tests read state back by object name through Find.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Application.levels["scene1test"] = Program.Scene1Test;
        Application.LoadLevel("scene1test");
        Program.Play("");
    }

    static void Play(string line, int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            Program.Play(line);
        }
    }

    static GameObject Find(string name) => GameObject.all.Find(o => o.name == name);
    static Transform Player => Find("Player").transform;
    static Vector3 Velocity(string name) => Find(name).GetComponent<Rigidbody>().velocity;

    [Fact]
    public void WalksWhereTheCameraFacesAndJumpsFromTheGroundOnly()
    {
        Play("Mouse X=18");
        Play("Vertical=1", 2);
        Assert.Equal(8, Velocity("Player").x, 3);
        Play("Jump");
        Assert.Equal(12, Velocity("Player").y, 3);
        Play("Jump");
        // A second Jump in the air is ignored. The velocity only loses one frame of triple
        // gravity: 3 × 9.81 = 29.43, times 0.02 s.
        Assert.Equal(12 - 29.43 * 0.02, Velocity("Player").y, 3);
    }

    [Fact]
    public void SteersLittleAndFallsUnderTripleGravityInTheAir()
    {
        Player.position = new Vector3(0, 100, 0);
        Play("Horizontal=1, Vertical=1");
        Assert.Equal(new Vector3(0.06f, -1.18f, 0.06f).ToString(), Velocity("Player").ToString());
        Play("", 60);
        Assert.Equal(-29.43, Velocity("Player").y, 3);
    }

    [Fact]
    public void MouseTurnsTheCameraWithinSixtyDegreesThreeUnitsBehind()
    {
        Transform camera = Camera.main.transform;
        Play("Mouse X=2, Mouse Y=-20");
        // The pitch input is clamped to 60 degrees.
        Assert.Equal(new Vector3(60, 10, 0).ToString(), camera.eulerAngles.ToString());
        // The camera's offset from the player, measured along the camera's forward axis, is −3, so
        // the camera sits 3 units behind.
        Assert.Equal(-3, Vector3.Dot(camera.position - Player.position, camera.rotation * new Vector3(0, 0, 1)), 3);
        Play("Mouse Y=30");
        // A pitch of −60 reads as 300, because Degrees wraps negative angles into 0–360.
        Assert.Equal(300, camera.eulerAngles.x, 3);
    }

    [Fact]
    public void DropsACubeOnTheSixHundredthFrame()
    {
        ManagerGameStart manager = Find("Manager").GetComponent<ManagerGameStart>();
        Play("", 598);
        // The seven objects are the camera, player, crate, cube, manager and both zones. The
        // constructor's frame plus 598 frames makes 599.
        Assert.Equal(7, GameObject.all.Count);
        Play("");
        Assert.Equal(8, GameObject.all.Count);
        // The cube dropped on frame 600 is the eighth object and appears at height 200.
        Assert.Equal(200, GameObject.all[7].transform.position.y);
        Assert.InRange(manager.counterMax, 555, 776);
    }

    [Fact]
    public void PushesTheCrateWithHalfThePlayersVelocity()
    {
        Play("Vertical=1", 30);
        Assert.Equal(new Vector3(0, 0, 5.99f).ToString(), Velocity("Crate").ToString());
    }

    [Fact]
    public void PushesNothingFromAboveOrWhenKinematic()
    {
        // The player drops onto the crate from above, so the hit's moveDirection points down.
        Player.position = new Vector3(0, 5, 6);
        Play("", 30);
        Player.position = new Vector3(0, 1, 0);
        Find("Crate").GetComponent<Rigidbody>().isKinematic = true;
        Play("Vertical=1", 30);
        Assert.Equal(Vector3.zero.ToString(), Velocity("Crate").ToString());
    }

    [Fact]
    public void Trigger1SpawnsOnceOnThePlayersFirstEntry()
    {
        // A collider that is not the player's entering Zone1 spawns nothing.
        Find("Zone1").SendMessage("OnTriggerEnter", Find("Crate").GetComponent<Collider>());
        Assert.Equal(7, GameObject.all.Count);
        Play("Horizontal=1", 30);
        Assert.Equal(8, GameObject.all.Count);
        Play("Horizontal=1", 30);
        Play("Horizontal=-1", 40);
        Assert.Equal(8, GameObject.all.Count);
    }

    [Fact]
    public void Trigger2SpawnsEachFrameWhileThePlayerStaysInside()
    {
        Play("Horizontal=-1", 30);
        int count = GameObject.all.Count;
        Play("", 3);
        // One spawn per frame while the player stays inside Zone2.
        Assert.Equal(count + 3, GameObject.all.Count);
        Play("Horizontal=1", 20);
        count = GameObject.all.Count;
        Play("", 3);
        Assert.Equal(count, GameObject.all.Count);
    }

    [Fact]
    public void ReturnReloadsTheScene()
    {
        Play("Vertical=1, Mouse Y=2", 10);
        // Loading takes effect only at the start of the next Frame, so one more empty line is
        // played before checking.
        Play("Return");
        Play("");
        Assert.Equal(new Vector3(0, 1, 0).ToString(), Player.position.ToString());
        Assert.Equal(Vector3.zero.ToString(), Camera.main.transform.eulerAngles.ToString());
        Assert.Equal(7, GameObject.all.Count);
    }

    [Fact]
    public void CubeSpinsFiftyDegreesASecondAboutZ()
    {
        Play("", 49);
        // The constructor's frame plus 49 frames makes 50 frames of 0.02 s, which is one second,
        // or 50 degrees.
        Assert.Equal(new Vector3(0, 0, 50).ToString(), Find("Cube").transform.eulerAngles.ToString());
    }
}
