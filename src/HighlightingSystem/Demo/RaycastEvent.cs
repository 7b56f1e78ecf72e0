/*
 * A serializable UnityEvent that carries a RaycastHit, so it can be stored on components.
 */
using UnityEngine;
using UnityEngine.Events;

namespace HighlightingSystem.Demo
{
    [System.Serializable]
    public class RaycastEvent : UnityEvent<RaycastHit>
    {

    }
}
