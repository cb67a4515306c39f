// The Unity stand-in's UI, scene and web request types, not Unity's; Send does a real HTTP GET.
using System;
using System.Net.Http;

namespace UnityEngine.UI { public class Text : Component { public string text; } }
namespace UnityEngine.SceneManagement { public static class SceneManager { public static void LoadScene(int index) => Application.LoadLevel(index.ToString()); } }
namespace UnityEngine.Networking
{
  public class UnityWebRequest : IDisposable
  {
    string url;
    public bool isError;
    public long responseCode;
    public string error;
    public DownloadHandler downloadHandler = new();
    public static UnityWebRequest Get(string url) => new() { url = url };
    /// <summary>
    /// Blocks until the reply arrives and returns null, whereas Unity's Send returns an operation
    /// to wait on.
    /// </summary>
    public object Send()
    {
      try
      {
        var reply = new HttpClient().GetAsync(url).Result;
        responseCode = (long)reply.StatusCode;
        downloadHandler.data = reply.Content.ReadAsByteArrayAsync().Result;
      }
      catch (Exception e) { isError = true; error = e.GetBaseException().Message; }
      return null;
    }
    public void Dispose() { }
  }
  public class DownloadHandler { public byte[] data; public string text => System.Text.Encoding.UTF8.GetString(data); }
}
