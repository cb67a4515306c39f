/*
 * Handlers that load the Run scene again or quit the application.
 */
using UnityEngine;

public class ReStart : MonoBehaviour {

    
    public void StarR()
    {
        Application.LoadLevel("Run");
    }

    public void StarE()
    {
        Application.Quit();

    }
}
