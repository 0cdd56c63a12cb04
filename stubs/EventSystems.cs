// Stand-in for UnityEngine.EventSystems: the drag handlers, pointer data and the UI raycast.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public class PointerEventData
    {
        public Vector2 position;
        public GameObject pointerEnter;
        public Camera pressEventCamera;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>Active objects with an enabled Image under the point, topmost first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            // Unity asks each raycaster; this stub hits every active enabled Image whose rect
            // holds the point, in reverse scene order.
            raycastResults.AddRange(EngineLoop.Scene()
                .Where(go => go.activeInHierarchy && go.GetComponent<Image>() is Image image && image.enabled
                    && ((RectTransform)go.transform).Contains(eventData.position))
                .Reverse().Select(go => new RaycastResult { gameObject = go }));
        }
    }
}
