/*
 * Drives the runner: each frame it sets horizontal velocity along its facing, feeds speed to the
 * animator, reads mouse swipes and eases rotation toward the target heading. A swipe turns left or
 * right while a TurnZone has set Turn, and otherwise jumps (upward drag) or slides (downward
 * drag). Jump and slide set lock, which ActionBehaviour clears when the animation state exits, and
 * CornerC reads the static direction to pick its recentering axis.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class character : MonoBehaviour
{
    float speed;
    Rigidbody body;
    Animator anim;
    Vector2 prePos;
    CapsuleCollider col;
    Quaternion targetRot;    
    public bool @lock;
    public bool Turn;
    public bool ActionDone;
    [System.NonSerializedAttribute]
    public static Vector3 direction = Vector3.forward;
    public character()
    {
        speed = 300;
        ActionDone = true;
    }

    public new void Awake()
    {
        // Reset here because the static field outlives the scene reload that obstacle triggers.
        direction = Vector3.forward;
        body = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        col = GetComponent<CapsuleCollider>();
    }
    
    public new void Update()
    {
       // Scaling by the fixed step gives a constant speed, e.g. 300 * 0.02 = 6 units per second.
       Vector3 dir = transform.TransformDirection(Vector3.forward) * speed * Time.fixedDeltaTime;
       body.velocity = new Vector3(dir.x, body.velocity.y,dir.z);
       anim.SetFloat("Speed",body.velocity.magnitude);
       Swipe();
       Rotate();
    }
    public new void Rotate()
    {
      transform.rotation = Quaternion.RotateTowards(transform.rotation,targetRot,500*Time.deltaTime);
    }
    public new void Swipe()
    {
        if(Input.GetMouseButtonDown(0))
        {
           prePos = Input.mousePosition; 
           ActionDone = false;
        }
        if(Input.GetMouseButton(0))
        {
            // ActionDone allows one action per press; prePos is updated on every held frame, so
            // the 30-pixel test measures movement within one frame.
            if(Vector3.Distance(prePos,Input.mousePosition) > 30 && !@lock && !ActionDone) 
            {
             if(Turn)
             {
               if(prePos.x < Input.mousePosition.x)
               {
                 targetRot = Quaternion.LookRotation(transform.right);
                 direction = transform.right;
                 Turn = false;
                 ActionDone = true;
               }
               else
               {
                 targetRot = Quaternion.LookRotation(-transform.right);
                 direction = -transform.right;
                 Turn = false;
                 ActionDone = true;
               }
               
               
             }
             else
             {
              if(prePos.y < Input.mousePosition.y)
              {
                 StartCoroutine(DelayJump());
                 anim.SetTrigger("Jump");
                 @lock = true;
                 ActionDone = true;
              }
              else
              {
                 Slide();
                 anim.SetTrigger("Slide");
                 @lock = true;
                 ActionDone = true;
              }
             }
           
            }
          prePos =   Input.mousePosition;  
        } 
    }
    public new IEnumerator DelayJump()
    {
        yield return new WaitForSeconds(0.35f);
        body.AddForce(new Vector3(0,550,0) * Time.fixedDeltaTime,ForceMode.Impulse);
    }
    public new void Slide()
    {
      col.height = 0.8f;
      // Height 0.8 with the centre lowered by 0.4 keeps the capsule's bottom in place; BackToRun
      // undoes both after one second.
      col.center = new Vector3(col.center.x,col.center.y - 0.4f,col.center.z);
      StartCoroutine(BackToRun());
    }
    public new IEnumerator BackToRun()
    {
        yield return new WaitForSeconds(1);
        col.height = 1.6f;
        col.center = new Vector3(col.center.x,col.center.y + 0.4f,col.center.z);
    }
}
