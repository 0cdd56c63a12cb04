/*
 * Lets a list element be dragged out of its DraggableList into the list's drag area, follow the
 * pointer, and then be dropped onto a ToolObject under it or put back in its original slot. Init
 * must be called with the owning list before dragging, or OnBeginDrag returns and leaves
 * _isDragging false, so OnDrag does nothing. OnBeginDrag, OnDrag and OnEndDrag run in that order
 * for each drag. Branches keyed on tag or name swap sprites and sizes, start particles on child 1
 * and play sounds at the start of a drag, and OnEndDrag undoes most of these changes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    [RequireComponent(typeof(RectTransform))]
    public class DraggableListElement : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Each raycast result in turn overwrites this, and the loop stops at the first result that
        /// has a ToolObject. If no result has one it ends null, so OnEndDrag returns the element to
        /// the list.
        /// </summary>
        private ToolObject _currentDroppableListRaycasted;
        /// <summary>
        /// Filled instead of the field above when the element is named "joker", so OnEndDrag sees
        /// no target for such an element and returns it to the list.
        /// </summary>
        private ToolObject _currentDroppableListRaycastedPieceInfo;
        /// <summary>
        /// EventSystem.RaycastAll clears this list and refills it on each OnDrag call.
        /// </summary>
        private readonly System.Collections.Generic.List<RaycastResult> _raycastResults = new System.Collections.Generic.List<RaycastResult>();
        private RectTransform _draggingObject;

        /// <summary>
        /// Sibling index inside Content before the drag, restored when the drop misses every
        /// ToolObject.
        /// </summary>
        private int _fromIndex;
        private bool _isDragging;

        private RectTransform _rect;
        private DraggableList _draggableList;
        private RectTransform PlusFinger;
        Vector2 positionobj;//position of object when  drag
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (_draggableList == null)
            {
                // Can't drag elements outside a list
                return;
            }

            // Moving this element outside holding part, it's needed to drop it
            _draggingObject = _rect;

            // Storing information about from which component we are moving
            _fromIndex = _rect.GetSiblingIndex();
            //if Child exist then Disable Automatically
            if(_draggingObject.transform.childCount>0)
            {
                // The first child's Image is hidden while dragging, and OnEndDrag enables it
                // again.
                Image imgcomponentdraggingchild;
                imgcomponentdraggingchild = _draggingObject.transform.GetChild(0).GetComponent<Image>();
                if (imgcomponentdraggingchild != null)
                {
                    imgcomponentdraggingchild.enabled = false;
                }
               
            }
            // Reparenting to DraggableArea as the last sibling draws the element above the list
            // while it moves.
            _draggingObject.SetParent(_draggableList.DraggableArea, false);
            _draggingObject.SetAsLastSibling();

                // Both tools use the cucumber clip, at the volume the audioNumber preference sets,
                // as OnEndDrag does.
                if( _draggingObject.tag.Equals("Cucumber") || _draggingObject.tag.Equals("eyedarkremover")) {
                AudioManager.Instance.PlayCucumberClip();
                AudioManager.Instance.audioSource.volume = PlayerPrefs.GetInt("audioNumber", 1);
            }
            if (_draggingObject.gameObject.tag.Equals("Twizzer"))
            {
                // OnEndDrag restores the Panel sprite but not this size.
                _draggingObject.GetComponent<RectTransform>().sizeDelta = new Vector2(134, 226);
                _draggingObject.gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.TwizzerUse;
            }
            else if (_draggingObject.gameObject.tag.Equals("pimpleRemoveBrush"))
            {
                _draggingObject.GetComponent<RectTransform>().sizeDelta = new Vector2(104, 206);
                _draggingObject.gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.pimpleuse;
            }
            else if (_draggingObject.gameObject.tag.Equals("bbCream"))
            {
                // These branches need a second child carrying a ParticleSystem, because
                // GetChild(1) throws when there are fewer than two children.
                _draggingObject.transform.GetChild(1).gameObject.SetActive(true);
                _draggingObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                _draggingObject.GetComponent<RectTransform>().sizeDelta = new Vector2(176, 112);
                _draggingObject.gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.bbCreamUse;
                AudioManager.Instance.PlayClip(AudioManager.Instance.ParticleSound, true);
            }
            else if (_draggingObject.gameObject.tag.Equals("Steamer"))
            {
                _draggingObject.transform.GetChild(1).gameObject.SetActive(true);
                _draggingObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                AudioManager.Instance.PlaySteamer();
            }
            // The name checks are separate from the tag chain above, so an element can match one
            // of each.
            if (_draggingObject.name.Equals("washer"))
            {
                _draggingObject.transform.GetChild(1).gameObject.SetActive(true);
                _draggingObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
            }
            else if (_draggingObject.name.Equals("washer1"))
            {
                _draggingObject.transform.GetChild(1).gameObject.SetActive(true);
                _draggingObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
            }
            _isDragging = true;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!_isDragging)
            {
                return;
            }
            // The shower clip is restarted at volume 0.2 on every OnDrag call for the washers.
            if (_draggingObject.name.Equals("washer"))
            {
                AudioManager.Instance.audioSource.volume =0.2f;
                AudioManager.Instance.PlayShowerClip();
                _draggingObject.transform.GetChild(1).gameObject.SetActive(true);
            }
            else if (_draggingObject.name.Equals("washer1"))
            {
                AudioManager.Instance.audioSource.volume = 0.2f;
                AudioManager.Instance.PlayShowerClip();
            }
              positionobj = new Vector2(eventData.position.x, eventData.position.y);
            // When the pointer is over a RectTransform, the screen point is projected onto that
            // rect's plane and the element takes its rotation. Otherwise positionobj keeps the raw
            // screen position set just above.
            if (eventData.pointerEnter != null && eventData.pointerEnter.transform as RectTransform != null)
            {

                RectTransform raycastresultobject = (RectTransform)eventData.pointerEnter.transform;
                RectTransform currentobject = _draggingObject.GetComponent<RectTransform>();
                Vector3 globalMousePos;
                if (RectTransformUtility.ScreenPointToWorldPointInRectangle(raycastresultobject, eventData.position, eventData.pressEventCamera, out globalMousePos))
                {
                   currentobject.position=globalMousePos;
                   currentobject.rotation=raycastresultobject.rotation;
                    positionobj = currentobject.position;
            }
            }
            _draggingObject.position = positionobj;
           // The raycasts below use this overwritten position, so they hit what lies under the
           // element's position.
           eventData.position = _draggingObject.position;
            if (_draggingObject.name.Equals("joker"))
            {
                EventSystem.current.RaycastAll(eventData, _raycastResults);

                for (var i = 0; i < _raycastResults.Count; i++)
                {
                    _currentDroppableListRaycastedPieceInfo = _raycastResults[i].gameObject.GetComponent<ToolObject>();
                    if (_currentDroppableListRaycastedPieceInfo != null)
                    {
                        Debug.Log("Piece Info Found");
                        break;
                    }
                }
            }
            else
            {
                EventSystem.current.RaycastAll(eventData, _raycastResults);

                for (var i = 0; i < _raycastResults.Count; i++)
                {

                   

                    // Assigned on every pass, so a miss leaves null and an empty result list keeps
                    // the value from the previous OnDrag.
                    _currentDroppableListRaycasted = _raycastResults[i].gameObject.GetComponent<ToolObject>();
                    if (_currentDroppableListRaycasted != null)
                    {
                        // When we are dragging over a DroppableList lets save it on _CurrentDroppableListRaycasted to use it on OnEndDrag
                        break;
                    }
                }
            }

        }



        public void OnEndDrag(PointerEventData eventData)
        {
            // audioNumber works as a 0/1 mute flag; a missing key reads as 1, as in LoginScreen. Any
            // other value leaves the volume as the drag set it.
            if (PlayerPrefs.GetInt("audioNumber", 1).Equals(0))
            {
                AudioManager.Instance.audioSource.volume = 0;
            } else if (PlayerPrefs.GetInt("audioNumber", 1).Equals(1))
            {
                AudioManager.Instance.audioSource.volume = 1;
            }

            // EyeCucumber and EyeDarkRemover disable this Image when the element enters their
            // trigger, and it is enabled again here.
            Image draggingobjectimgcmpnt=_draggingObject.gameObject.GetComponent<Image>();
            if (draggingobjectimgcmpnt.enabled==false)
            {
                draggingobjectimgcmpnt.enabled=true;
            }

            if (_draggingObject.transform.childCount > 0)
            {
                Image childimgcompnt;
                childimgcompnt = _draggingObject.transform.GetChild(0).GetComponent<Image>();
                if (childimgcompnt != null)
                {
                    childimgcompnt.enabled = true;
                }
            }
            _isDragging = false;
            if (_draggingObject != null)
            {
                if (_currentDroppableListRaycasted != null)
                {
                    // worldPositionStays keeps the element where it was dropped, now as a child of
                    // the tool, and its first child is activated.
                    _draggingObject.SetParent(_currentDroppableListRaycasted.transform, true);
                    if (_draggingObject.transform.childCount > 0)
                    {
                        _draggingObject.transform.GetChild(0).gameObject.SetActive(true);
                    }
                }
                else
                {
                    // Without world positions, the element takes back its layout slot at the saved
                    // index.
                    _draggingObject.SetParent(_draggableList.Content, false);
                    _draggingObject.SetSiblingIndex(_fromIndex);
                }
            }

            if (_draggingObject.gameObject.tag.Equals("FaceScream") || _draggingObject.gameObject.tag.Equals("Ad"))
            {
                // Invoke finds PlayRandomHappyFeel by name one second later, so renaming that method
                // silently stops the clip.
                Invoke("PlayRandomHappyFeel", 1f);
            }
            // Puts back the Panel sprite that OnBeginDrag swapped out.
            if (_draggingObject.gameObject.tag.Equals("Twizzer"))
            {
                _draggingObject.gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.TwizzerPanel;
            }
            if (_draggingObject.gameObject.tag.Equals("pimpleRemoveBrush"))
            {
                _draggingObject.gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.pimplePanel;
            }
            else if (_draggingObject.gameObject.tag.Equals("bbCream"))
            {
                // The bb-cream and steamer particles are hidden and paused, and the looping sound
                // started on drag is stopped.
                _draggingObject.transform.GetChild(1).gameObject.SetActive(false);
                _draggingObject.transform.GetChild(1).GetComponent<ParticleSystem>().Pause();
                _draggingObject.gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.bbCreamPanel;
                AudioManager.Instance.Stop();
            }
            else if (_draggingObject.gameObject.tag.Equals("Steamer"))
            {
                _draggingObject.transform.GetChild(1).gameObject.SetActive(false);
                _draggingObject.transform.GetChild(1).GetComponent<ParticleSystem>().Pause();
                AudioManager.Instance.Stop();
            }

            if (_draggingObject.name.Equals("washer"))
            {
                _draggingObject.transform.GetChild(1).gameObject.SetActive(false);
                AudioManager.Instance.Stop();
                // The volume returns from the 0.2 used while dragging to the audioNumber value,
                // which is 1 when the key is missing, before the happy clip plays.
                AudioManager.Instance.audioSource.volume = PlayerPrefs.GetInt("audioNumber", 1);
                Invoke("PlayRandomHappyFeel", 1f);
                _draggingObject.transform.GetChild(1).GetComponent<ParticleSystem>().Pause();
            }
            else if (_draggingObject.name.Equals("washer1"))
            {
                _draggingObject.transform.GetChild(1).gameObject.SetActive(false);
                AudioManager.Instance.Stop();
                AudioManager.Instance.audioSource.volume = PlayerPrefs.GetInt("audioNumber", 1);
                Invoke("PlayRandomHappyFeel", 1f);
                _draggingObject.transform.GetChild(1).GetComponent<ParticleSystem>().Pause();
            }
        }


        private void PlayRandomHappyFeel()
        {

            // The integer overload of Random.Range excludes the upper bound, so with three clips
            // it picks 0, 1 or 2.
            int randomHappyFeel = Random.Range(0, AudioManager.Instance.HappyFeel.Length);
            AudioManager.Instance.Play(AudioManager.Instance.HappyFeel[randomHappyFeel]);
        }
        /// <summary>
        /// Must run before any drag, because the drag code uses the list's DraggableArea and
        /// Content and this element's RectTransform.
        /// </summary>
        public void Init(DraggableList draggableList)
        {
            _draggableList = draggableList;
            _rect = GetComponent<RectTransform>();
        }

    }
}
