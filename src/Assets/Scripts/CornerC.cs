using UnityEngine;

public class CornerC : MonoBehaviour
{
    Transform p1;
    float speed;
    public CornerC()
    {
        speed = 1.4f;
    }
    public new void Awake()
    {
        p1 = GameObject.FindWithTag("Player").transform;
    }
    public new void Update()
    {
        FixPosition();
    }
    public new void FixPosition()
    {
       if(Mathf.Abs(character.direction.z) < 0.001f)
       { 
          p1.position = new Vector3(p1.position.x, p1.position.y, Mathf.MoveTowards(p1.position.z,transform.position.z,speed * Time.deltaTime));
       }
       else 
       {
          p1.position = new Vector3(Mathf.MoveTowards(p1.position.x,transform.position.x,speed * Time.deltaTime),p1.position.y,p1.position.z);
       }
    }
}
