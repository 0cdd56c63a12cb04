// Stand-in for the phone's share sheet: reports the file it was handed.
using UnityEngine;

public static class NativeShare
{
    public static void Share(string filePath) => Debug.Log("Share sheet opened with " + filePath);
}
