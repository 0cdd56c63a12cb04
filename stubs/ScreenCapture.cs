// Stand-in for the renderer and UnityEngine.ScreenCapture: what the screen shows is written as
// text, one visible image and its sprite a line, in drawing order.
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) => File.WriteAllText(filename, Draw());

        /// <summary>Each active object with an enabled Image: its path, sprite and position.</summary>
        public static string Draw() => string.Concat(EngineLoop.Scene()
            .Where(go => go.activeInHierarchy && go.GetComponent<Image>() is Image image && image.enabled)
            .Select(go => Line(go, go.GetComponent<Image>())));

        static string Line(GameObject go, Image image)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            Vector3 p = go.transform.position;
            return string.Format(CultureInfo.InvariantCulture, "{0}: {1}{2} at ({3}, {4})\n", path,
                image.sprite == null ? "none" : image.sprite.name, image.color.a == 1 ? "" : " alpha " + image.color.a, p.x, p.y);
        }
    }
}
