/*
 * Lets a character turn only while its collider stays inside this trigger.
 */
using UnityEngine;

public class TurnZone : MonoBehaviour
{
    public new void OnTriggerEnter(Collider col)
    {
      character ch = col.GetComponent<character>();
      if(ch != null)
      {
        ch.Turn = true;
      }

    }
    public new void OnTriggerExit(Collider col)
    {
      character ch = col.GetComponent<character>();
      if(ch != null)
      {
        ch.Turn = false;
      }

    }
}
