using UnityEngine;

/// <summary>
/// A drop target: a DraggableListElement dropped over it stays on it.
/// </summary>
public class ToolObject : MonoBehaviour
{
}
