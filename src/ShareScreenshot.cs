/*
 * Runs a photo mode. ButtonShare freezes time and opens the panel. Capture renders each enabled
 * camera into one temporary texture, copies it into a Texture2D and shows it as a preview. Save
 * writes that image as a PNG under a DCIM folder, first asking for storage permission; the
 * permission callback then calls Save again. Share sends the saved file through an Android share
 * chooser, and Exit restores time and frees the texture. Capture must run before Save or Share,
 * and each new capture clears the saved flag.
 */
using UnityEngine;
using System.IO;
using System;

public class ShareScreenshot : MonoBehaviour {

  public string mensaje;
  public string subject;
  public UILabel saveFeedBack;
  public UIPlayTween playFeedback;
  public string dataPathName = "Kidu";

  public GameObject photoModePanel;
  public GameObject photoPanel;
  public UITexture capture;
  public UIPlayTween obturer;

  public Camera[] cameras;
  Texture2D screenShot;
  bool saved;
  string destination;

  float prevScale;
  bool prevPause;

  /// <summary>
  /// Static, so a granted permission is shared by all instances and stays known after this object
  /// is destroyed.
  /// </summary>
  static bool permissionGranted = false;

  void Awake()
  {
    // With no cameras set in the inspector, it falls back to the main camera.
    if (cameras.Length == 0)
    {
      cameras = new Camera[] { Camera.main };
    }

    NoodlePermissionGranter.PermissionRequestCallback += OnPermissionGranted;
  }

  void OnDestroy()
  {
    // Unsubscribes so the static callback does not reach a destroyed instance.
    NoodlePermissionGranter.PermissionRequestCallback -= OnPermissionGranted;
  }

  void OnPermissionGranted(bool granted)
  {
    permissionGranted = granted;
    if (permissionGranted)
    {
      // Retries the Save that asked for permission.
      Save();
    }
  }

  public void ButtonShare()
  {
    photoModePanel.SetActive(true);
    // Stores the time scale and pause flag so Exit can restore them.
    prevScale = Time.timeScale;
    prevPause = GlobalConfig.paused;
    Time.timeScale = 0;
    GlobalConfig.paused = false;
  }

  public void Exit()
  {
    photoModePanel.SetActive(false);
    photoPanel.SetActive(false);
    Time.timeScale = prevScale;
    GlobalConfig.paused = prevPause;

    // Destroy the screenshot so we don't waste memory.
    if (screenShot != null)
    {
      // Clears the UI reference before the texture is destroyed.
      capture.mainTexture = null;
      Destroy(screenShot);
      screenShot = null;
      Resources.UnloadUnusedAssets();
    }
  }

  public void Capture()
  {
    saved = false;

    // for each camera generate a screenshot, render them, and put the result to one
    RenderTexture prevTargetTexture = cameras[0].targetTexture;
    // A screen-sized texture with a 24-bit depth buffer; cameras render into it in array order,
    // onto whatever earlier cameras left.
    RenderTexture renderTexture = RenderTexture.GetTemporary(Screen.width, Screen.height, 24);
    for (int i = 0; i < cameras.Length; i++)
    {
      Camera cam = cameras[i];
      if (!cam.enabled)
        continue;

      cam.targetTexture = renderTexture;
      cam.Render();

      // set the targetTexture back to previous, we are going to use renderTexture as our device rendering device
      cam.targetTexture = prevTargetTexture;
    }

    RenderTexture prevActive = RenderTexture.active;
    // ReadPixels reads from RenderTexture.active, so the active texture is swapped in and then
    // restored.
    RenderTexture.active = renderTexture;

    // render to screenshot, in place of an earlier one
    if (screenShot != null)
      Destroy(screenShot);
    // RGB24 keeps no alpha and builds no mipmaps; Apply uploads the read pixels.
    screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
    screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
    screenShot.Apply();

    // cleanup
    RenderTexture.active = prevActive;
    RenderTexture.ReleaseTemporary(renderTexture);

    capture.mainTexture = screenShot;
    photoModePanel.SetActive(false);
    photoPanel.SetActive(true);
    obturer.Play(true);

    // Stays set while the preview is shown; ReCapture clears it.
    GlobalConfig.paused = true;

    print("Screenshot captured.");
  }

  public void ReCapture()
  {
    photoModePanel.SetActive(true);
    photoPanel.SetActive(false);
    GlobalConfig.paused = false;

    // Hides the feedback left by an earlier save.
    if(saved)
    {
      playFeedback.ResetToBeginning(true);
      playFeedback.tweenTarget.SetActive(false);
    }
  }

  public void Save()
  {
    if (!permissionGranted)
    {
      NoodlePermissionGranter.GrantPermission(NoodlePermissionGranter.NoodleAndroidPermission.WRITE_EXTERNAL_STORAGE);
      return;
    }

    // A second save of the same capture writes no new file and only replays the feedback.
    if (saved)
    {

      playFeedback.Play(true);
      return;
    }
    byte[] bytes = screenShot.EncodeToPNG();
    string name = dataPathName + " - " + DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png";

    // Trim off path bits after a few path separator instances
    var persistentDataPath = Application.persistentDataPath;
    int separators = 0;
    var index = 0;
    // Scans backwards and cuts the path after the fourth separator from the end. Example:
    // "/a/b/c/d/e" becomes "/a/". With fewer than four separators, index ends at -1 and the prefix
    // is empty, so the DCIM path is relative.
    for (index = persistentDataPath.Length - 1; index > -1; index--)
    {
      if (persistentDataPath[index] == '/' || persistentDataPath[index] == '\\')
      {
        separators++;
        if (separators == 4)
        {
          break;
        }
      }
    }
    persistentDataPath = persistentDataPath.Substring(0, index + 1);

    string altPath = "DCIM/Kidu/" + name;

    destination = Path.Combine(persistentDataPath, altPath);

    string directoryPath = Path.GetDirectoryName(destination);
    // Creates any missing parent folders; it does nothing if they already exist.
    Directory.CreateDirectory(directoryPath);
    File.WriteAllBytes(destination, bytes);


    saveFeedBack.text = Localization.Get("Saved") + " " + destination;

    playFeedback.Play(true);

    saved = true;
  }

  public void Share()
  {
    // Without a saved file this falls through to Save, so the user has to press share again once
    // the save is done.
    if(saved)
    {
      AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
      AndroidJavaObject intentObj = new AndroidJavaObject("android.content.Intent");
      intentObj.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

      AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
      AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
      intentObj.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

      intentObj.Call<AndroidJavaObject>("setType", "text/plain");
      intentObj.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "" + mensaje);
      intentObj.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "" + subject);

      // setType replaces the earlier "text/plain", so the intent is sent as a PNG image with the
      // file URI as its stream.
      intentObj.Call<AndroidJavaObject>("setType", "image/png");
      AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
      AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObj, "Share Via");

      currentActivity.Call("startActivity", chooser);
    }
    else
    {
      Save();
    }
  }
}
