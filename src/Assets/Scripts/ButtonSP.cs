/*
 * Sends one GET request when the object starts, logs its outcome, then hides MessageMask and
 * restores normal time; the two public methods pause the game behind MessageMask or resume it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;

public class ButtonSP : MonoBehaviour {
    public GameObject MessageMask;
    public string address = "http://203.0.113.16/?school=demo&app=BeachRun";

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(GetText());
    }

    IEnumerator GetText()
    {
        using (UnityWebRequest www = UnityWebRequest.Get(address))
        {
            // Suspends the coroutine until the request finishes, whether it fails or not.
            yield return www.Send();

            if (www.isError)
            {
                Debug.Log("Error" + www.responseCode);
                Debug.Log(www.error);
            }
            else
            {           
                Debug.Log("OK" + www.responseCode);
                // Show results as text
                Debug.Log(www.downloadHandler.text);
            }
        }

        // Reached in both outcomes, so the game resumes even after a failed request, and a
        // ButtonStop pause made while waiting is undone.
        MessageMask.SetActive(false);
        Time.timeScale = 1.0f;
    }
	public void ButtonStop()
    {
        MessageMask.SetActive(true);
        // A time scale of zero freezes scaled time until something sets it back to 1.
        Time.timeScale = 0.0f;
    }

    public void ButtonS()
    {
        MessageMask.SetActive(false);
        Time.timeScale = 1.0f;
    }
}
