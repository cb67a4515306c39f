/*
 * Public handlers, each loading a scene by name: Run or Open.
 */
using UnityEngine;

public class AgainB : MonoBehaviour {
   
    public void StarA()
    {        
        Application.LoadLevel("Run");
    }

    public void StarL() 
    {          
        Application.LoadLevel("Open");
    }
}
