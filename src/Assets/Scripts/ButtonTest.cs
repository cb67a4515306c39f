/*
 * Handlers that start the Run scene or quit the application.
 */
using UnityEngine;

public class ButtonTest : MonoBehaviour {

    public void StarB() {
        Application.LoadLevel("Run");
    }

    public void ExitB()
    {
        Application.Quit();
        
    }
}
