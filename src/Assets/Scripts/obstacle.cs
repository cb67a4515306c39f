/*
 * Loads scene index 2 when the player collides with this obstacle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class obstacle : MonoBehaviour
{

    public new void OnCollisionEnter(Collision other)
    {
        if(other.collider.tag == "Player")
        {
            SceneManager.LoadScene(2);
        }
    }
}
