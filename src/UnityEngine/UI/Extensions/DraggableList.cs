namespace UnityEngine.UI.Extensions
{
    /// <summary>
    /// The list of tools: Content holds the elements, DraggableArea holds the one being dragged.
    /// </summary>
    public class DraggableList : MonoBehaviour
    {
        public RectTransform Content;
        public RectTransform DraggableArea;

        void Start()
        {
            foreach (DraggableListElement element in Content.GetComponentsInChildren<DraggableListElement>(true))
            {
                element.Init(this);
            }
        }
    }
}
