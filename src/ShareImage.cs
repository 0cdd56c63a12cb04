using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Captures the screen at the end of the frame, once the buttons hidden for it are gone, and
/// hands the file to the phone's share sheet.
/// </summary>
public class ShareImage : MonoBehaviour
{
	public void shareScreenshot()
	{
		StartCoroutine(CaptureScreenshot());
	}

	IEnumerator CaptureScreenshot()
	{
		yield return new WaitForEndOfFrame();
		string path = Path.Combine(Application.persistentDataPath, "Screenshot.png");
		ScreenCapture.CaptureScreenshot(path);
		NativeShare.Share(path);
	}
}
