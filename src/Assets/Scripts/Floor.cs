/*
 * Endless floor segment: non-first copies place a tree at a random x offset, and a player entering
 * the trigger clones the segment one collider length ahead and destroys this one five seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Floor : MonoBehaviour
{
    public Collider bound;
    public bool isFirst;
    public GameObject tree;
    public  new void Start()
    {
        if(isFirst)
        {
            return;
        }
        // Integer Random.Range excludes its maximum, so i is always 1 and exactly one tree spawns.
        int i = Random.Range(1,2);
        for(int j = 1; j <= i;j++)
        {
          Vector3 position = new Vector3(transform.position.x + Random.Range(6f,11f),3,13.7f);
          Instantiate(tree,position,transform.rotation);
        }
    }


    public new void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Copy();
        }
    }
    public new void Copy()
    {
        float len = bound.bounds.extents.z * 2;
        Vector3 position = transform.position + transform.forward * len;
        // The clone inherits isFirst, so it is cleared here to let the clone's Start place a tree.
        Instantiate(gameObject,position,transform.rotation).GetComponent<Floor>().isFirst = false;
        StartCoroutine(WaitAndDie());

    }
    public new IEnumerator WaitAndDie()
    {
        yield return new WaitForSeconds(5);
        Destroy(gameObject);

    }
}
