/*
 * When the player enters this trigger, spawns a floor ten units to the parent's right (dir 1) or
 * left (dir -1), facing that way, then destroys the trigger so it fires once.
 */
using UnityEngine;

public class FloorCorner : MonoBehaviour
{
    public GameObject Floor;
    public int dir;
    public FloorCorner()
    {
        dir = 1;
    }
    
    public new void OnTriggerEnter(Collider co)
    {
        if(co.tag != "Player")
        {
            return;
        }
        Spawn();
        Destroy(gameObject);

    }

    public new void Spawn()
    {
       Transform parent = transform.parent;
       Vector3 position = parent.position + parent.right * dir * 10;
       Quaternion rotation = Quaternion.LookRotation (parent.right * dir);

       Instantiate(Floor,position,rotation).GetComponent<Floor>().isFirst = false;
    }
}
