/*
 * Builds a small BeachRun scene on the stub engine and plays one scripted run through it, printing
 * the state after each step. Every object is created before the first Play, so its Start runs on
 * that first frame. Play advances 0.02 s frames. Swipes, animation exits, triggers and collisions
 * are then fed in by hand in run order: check-in, jump, slide, floor, turn, corner, pause, resume,
 * crash and menus.
 */
using System.Linq;
using UnityEngine;

new ButtonTest().StarB();
var player = new GameObject("Player");
player.transform.position = new Vector3(0.5f, 0, 0);
var body = player.AddComponent<Rigidbody>();
var anim = player.AddComponent<Animator>();
var cap = player.AddComponent<CapsuleCollider>();
cap.height = 1.6f;
player.AddComponent<character>();
// Passing true keeps the prefab out of the scene list, so only its instantiated copy is counted as
// a floor.
var prefab = new GameObject("Untagged", true).AddComponent<Floor>();
prefab.bound = prefab.gameObject.AddComponent<Collider>();
prefab.bound.bounds.extents = new Vector3(5, 0, 15);
prefab.tree = new GameObject("Tree", true);
var floor = Object.Instantiate(prefab.gameObject, default, default).GetComponent<Floor>();
floor.isFirst = true;
var trigger = new GameObject().AddComponent<FloorCorner>();
trigger.transform.parent = new GameObject().transform;
trigger.transform.parent.gameObject.AddComponent<CornerC>();
trigger.Floor = prefab.gameObject;
var timer = new GameObject().AddComponent<score>();
timer.o = new UnityEngine.UI.Text();
var buttons = new GameObject().AddComponent<ButtonSP>();
buttons.MessageMask = new GameObject();
// The first command-line argument, when given, replaces the local check-in address.
buttons.address = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/?school=demo&app=BeachRun";

Play(0.04f, "check-in");
timer.Run();
Host.Swipe(0, 100);
Play(0.4f, "jump, 0.4 s");
// The stub Animator has no state machine, so the end of the jump animation is signalled by calling
// the behaviour directly.
new ActionBehaviour().OnStateExit(anim, default, 0);
Host.Swipe(0, -100);
Play(0, "slide");
Play(1.1f, "1.1 s");
new ActionBehaviour().OnStateExit(anim, default, 0);
floor.OnTriggerEnter(cap);
Play(0.1f, "floor");
new TurnZone().OnTriggerEnter(cap);
Host.Swipe(100, 0);
Play(0.2f, "turn right");
trigger.OnTriggerEnter(cap);
Play(5, "corner, 5 s");
buttons.ButtonStop();
Play(1, "pause 1 s");
buttons.ButtonS();
Play(0.1f, "resume");
new obstacle().OnCollisionEnter(new Collision { collider = cap });
new ReStart().StarR();
new AgainB().StarL();
new ButtonTest().ExitB();

void Play(float seconds, string step)
{
  // For 0.4 s the loop runs t = 0.01, 0.03, …, 0.39, which is 20 frames of 0.02 s; for 0 s it runs
  // none and only prints.
  for (float t = 0.01f; t < seconds; t += 0.02f) Host.Frame();
  System.Console.WriteLine($"{step}: velocity {body.velocity} direction {character.direction} height {cap.height} {anim.trigger} floors {Host.objects.Count(o => o.GetComponent<Floor>() != null)} trees {Host.objects.Count(o => o.tag == "Tree")} player {player.transform.position} timer {timer.o.text} mask {buttons.MessageMask.activeSelf} timeScale {Time.timeScale}");
}
