/*
 * Shows elapsed time as minutes:seconds:hundredths, counting only after Run is called; e.g. t =
 * 75.5 shows 01:15:50.
 */
using UnityEngine.UI;
using UnityEngine;

public class score : MonoBehaviour
{
   public float t;
   public bool RUN00_F;
   public Text o;
   public new void Run()
   {
      RUN00_F = true;
   }
   public new void Update()
   {
       if(RUN00_F) t += Time.deltaTime;
       string MM = Mathf.Floor(t/60).ToString("00");
       string SS = Mathf.Floor(t % 60).ToString("00");
       string MS = Mathf.Floor(t*100 % 100).ToString("00");
       o.text = string.Format("{0}:{1}:{2}",MM,SS,MS);
   }
}
