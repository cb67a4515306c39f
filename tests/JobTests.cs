/*
 * xUnit tests that pin down the BeachRun scripts in the stub scene by advancing frames, faking
 * swipes and calling trigger, collision and animation callbacks directly. xUnit builds a fresh
 * instance per test, and its constructor empties the shared scene, resets the time scale, captures
 * console output and builds the player. The checks compare exact positions, velocities, printed
 * text and object counts.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Host;
using static Xunit.Assert;

public class JobTests
{
  /// <summary>
  /// The stub's Debug.Log, LoadLevel and Quit write to the console, so this captures their lines
  /// for exact comparison.
  /// </summary>
  readonly StringWriter log = new();
  readonly Collider other;
  readonly CapsuleCollider body;
  readonly character runner;

  public JobTests()
  {
    objects.Clear();
    Time.timeScale = 1;
    Console.SetOut(log);
    // A collider on a non-player object, used to check that nothing reacts to anyone but the
    // player.
    other = new GameObject().AddComponent<Collider>();
    var player = new GameObject("Player");
    player.AddComponent<Rigidbody>();
    player.AddComponent<Animator>();
    body = player.AddComponent<CapsuleCollider>();
    runner = player.AddComponent<character>();
  }

  static List<GameObject> With<T>() => objects.FindAll(o => o.GetComponent<T>() != null);

  [Fact]
  public void Menus()
  {
    new ButtonTest().StarB();
    new ButtonTest().ExitB();
    new ReStart().StarR();
    new ReStart().StarE();
    new AgainB().StarA();
    new AgainB().StarL();
    Equal("load Run\nquit\nload Run\nquit\nload Run\nload Open\n", log.ToString());
  }

  /// <summary>
  /// Time starts stopped, and the stub sends the request synchronously, so two frames are expected
  /// to finish the check-in, hide the mask and restore the time scale to 1.
  /// </summary>
  void CheckIn(int port)
  {
    var buttons = new GameObject().AddComponent<ButtonSP>();
    buttons.MessageMask = new GameObject();
    buttons.address = $"http://127.0.0.1:{port}/?school=demo&app=BeachRun";
    Time.timeScale = 0;
    Frame();
    Frame();
    Equal((false, 1f), (buttons.MessageMask.activeSelf, Time.timeScale));
  }

  [Fact]
  public async Task CheckInReplyThenError()
  {
    // Port 0 lets the system choose a free port, read back below; the fake server answers 200 with
    // the seven-byte body welcome and returns the request line it got.
    var server = new TcpListener(IPAddress.Loopback, 0);
    server.Start();
    var request = Task.Run(() =>
    {
      var call = server.AcceptTcpClient().GetStream();
      call.Write("HTTP/1.1 200 OK\r\nContent-Length: 7\r\n\r\nwelcome"u8);
      return new StreamReader(call).ReadLine();
    });
    int port = ((IPEndPoint)server.LocalEndpoint).Port;
    CheckIn(port);
    Equal("GET /?school=demo&app=BeachRun HTTP/1.1", await request);
    Equal("OK200\nwelcome\n", log.ToString());
    server.Stop();
    // With the listener stopped the request fails, the stub leaves the response code at 0, and the
    // log still holds the first lines, hence Contains.
    CheckIn(port);
    Contains("Error0\nConnection refused", log.ToString());
  }

  [Fact]
  public void Pause()
  {
    var buttons = new ButtonSP { MessageMask = new GameObject() };
    buttons.ButtonS();
    buttons.ButtonStop();
    Equal((true, 0f), (buttons.MessageMask.activeSelf, Time.timeScale));
    buttons.ButtonS();
    Equal((false, 1f), (buttons.MessageMask.activeSelf, Time.timeScale));
  }

  [Fact]
  public void RunForward()
  {
    var rigid = runner.GetComponent<Rigidbody>();
    // After one 0.1 s frame the vertical velocity is kept and z becomes 6, and Speed must equal
    // the magnitude, √(4 + 36) ≈ 6.32.
    rigid.velocity = new Vector3(0, -2, 0);
    Frame(0.1f);
    Equal("(0, -2, 6)", rigid.velocity.ToString());
    Equal(rigid.velocity.magnitude, runner.GetComponent<Animator>().floats["Speed"]);
  }

  [Fact]
  public void Jump()
  {
    var rigid = runner.GetComponent<Rigidbody>();
    Swipe(0, 100);
    Swipe(0, -100);
    Frame(0.3f);
    // The downward swipe during the jump must not start a slide, since the last trigger stays
    // Jump.
    Equal("Jump 0", $"{runner.GetComponent<Animator>().trigger} {rigid.velocity.y}");
    Frame(0.1f);
    Equal(11, rigid.velocity.y, 3);
    new ActionBehaviour().OnStateExit(runner.GetComponent<Animator>(), default, 0);
    False(runner.@lock);
  }

  [Fact]
  public void Slide()
  {
    Swipe(0, -100);
    Frame(0.9f);
    // The swipe adds 0.04 s, so the capsule is still halved at 0.94 s and restored by 1.14 s.
    Equal("Slide 0.8 -0.4", $"{runner.GetComponent<Animator>().trigger} {body.height} {body.center.y}");
    Frame(0.2f);
    Equal("1.6 0", $"{body.height} {body.center.y}");
  }

  [Fact]
  public void Turn()
  {
    var zone = new TurnZone();
    zone.OnTriggerEnter(body);
    zone.OnTriggerExit(body);
    False(runner.Turn);
    zone.OnTriggerEnter(body);
    Swipe(30, 0);
    True(runner.Turn);
    Swipe(100, 0);
    Frame(0.1f);
    // (0.87, 0, 0.5) is a yaw of 60°, so the body is still turning toward the new direction while
    // Turn is already cleared.
    Equal("(1, 0, 0) (0.87, 0, 0.5) False", $"{character.direction} {runner.transform.forward} {runner.Turn}");
    Frame(0.1f);
    zone.OnTriggerEnter(body);
    Swipe(-100, 0);
    Frame(0.2f);
    Equal("(0, 0, 1) (0, 0, 1)", $"{character.direction} {runner.transform.forward}");
  }

  [Fact]
  public void CornerCentring()
  {
    runner.transform.position = new Vector3(1, 0, 1);
    new GameObject().AddComponent<CornerC>();
    Frame(0.5f);
    // Only the coordinate across the running direction moves: x goes from 1 to 0.3 while heading
    // +z, then z does the same once heading +x.
    Equal("(0.3, 0, 1)", runner.transform.position.ToString());
    character.direction = new Vector3(1, 0, 0);
    Frame(0.5f);
    Equal("(0.3, 0, 0.3)", runner.transform.position.ToString());
  }

  [Fact]
  public void EndlessFloor()
  {
    var floor = new GameObject().AddComponent<Floor>();
    floor.isFirst = true;
    floor.bound = floor.gameObject.AddComponent<Collider>();
    floor.bound.bounds.extents = new Vector3(5, 0, 15);
    floor.tree = new GameObject("Tree", true);
    floor.OnTriggerEnter(other);
    floor.OnTriggerEnter(body);
    Frame(4.9f);
    var tree = objects.Single(o => o.tag == "Tree").transform.position;
    // The new floor sits one floor length, twice the z extent of 15, ahead, and the tree copy
    // stands at y 3 and z 13.7.
    Equal("2 (0, 0, 30) 3 13.7", $"{With<Floor>().Count} {With<Floor>()[1].transform.position} {tree.y} {tree.z}");
    InRange(tree.x, 6, 11);
    Frame(0.1f);
    // At 5 s in total the first floor must be gone, leaving only the new one.
    Equal(30, With<Floor>().Single().transform.position.z);
  }

  [Fact]
  public void CornerFloor()
  {
    var trigger = new GameObject().AddComponent<FloorCorner>();
    trigger.transform.parent = new GameObject().transform;
    trigger.Floor = new GameObject("Untagged", true);
    trigger.Floor.AddComponent<Floor>();
    trigger.OnTriggerEnter(other);
    Empty(With<Floor>());
    trigger.OnTriggerEnter(body);
    var floor = With<Floor>().Single().transform;
    // The player spawns one floor at x 10 facing +x and removes the trigger's object.
    Equal("(10, 0, 0) (1, 0, 0) 0", $"{floor.position} {floor.forward} {With<FloorCorner>().Count}");
  }

  [Fact]
  public void Obstacle()
  {
    new obstacle().OnCollisionEnter(new Collision { collider = other });
    new obstacle().OnCollisionEnter(new Collision { collider = body });
    Equal("load 2\n", log.ToString());
  }

  [Fact]
  public void Timer()
  {
    var timer = new GameObject().AddComponent<score>();
    timer.o = new Text();
    Frame(5);
    Equal("00:00:00", timer.o.text);
    timer.Run();
    // One 61.5 s frame shows as minutes, seconds and hundredths: 01:01:50.
    Frame(61.5f);
    Equal("01:01:50", timer.o.text);
  }
}
