using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniButton
{
    /// <summary>
    /// Touch area that follows one pointer and reports swipes: true on each drag, false on release.
    /// </summary>
    [AddComponentMenu("UniButton/TouchButtonController")]
    public class TouchButtonController : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public Action<bool> onSwipe;

        //PROPERTIES
        public Vector2 StartTouchPosition { get { return startTouchPosition; } }
        public Vector2 CurrentTouchPosition { get { return currentTouchPosition; } }

        //POINTER HANDLERS
        public void OnPointerDown(PointerEventData eventData)
        {
            startTouchPosition = eventData.position;
            currentTouchPosition = eventData.position;
        }

        public void OnDrag(PointerEventData eventData)
        {
            currentTouchPosition = eventData.position;
            if (onSwipe != null) onSwipe(true);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            currentTouchPosition = eventData.position;
            if (onSwipe != null) onSwipe(false);
        }

        //FIELDS
        Vector2 startTouchPosition;
        Vector2 currentTouchPosition;
    }
}
