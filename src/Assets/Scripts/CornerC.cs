/*
 * Each frame pulls the tagged player toward this object's position on the axis it is not running
 * along, recentering it at a fixed rate.
 */
using UnityEngine;

public class CornerC : MonoBehaviour
{
    Transform player;
    float speed;
    public CornerC()
    {
        speed = 1.4f;
    }
    public new void Awake()
    {
        player = GameObject.FindWithTag("Player").transform;
    }
    public new void Update()
    {
        FixPosition();
    }
    public new void FixPosition()
    {
       // A zero z in the shared direction means running along x, so z is corrected; otherwise x
       // is.
       if(Mathf.Abs(character.direction.z) < 0.001f)
       { 
          player.position = new Vector3(player.position.x, player.position.y, Mathf.MoveTowards(player.position.z,transform.position.z,speed * Time.deltaTime));
       }
       else 
       {
          player.position = new Vector3(Mathf.MoveTowards(player.position.x,transform.position.x,speed * Time.deltaTime),player.position.y,player.position.z);
       }
    }
}
