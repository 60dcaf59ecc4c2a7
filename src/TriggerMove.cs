/*
 * Slides the object in local space to moveTarget over moveTime seconds, once, after an
 * EventPeeTargetHit call whose id matches eventId. The move starts from wherever the object sits
 * at that call, and the component disables itself on arrival.
 */
using UnityEngine;

public class TriggerMove : MonoBehaviour
{
    public Vector3 moveTarget;
    public float moveTime;
    public string eventId;
    private float triggerTime;
    private bool triggered;

    Vector3 startPosition;

    void Start()
    {

    }

    void Update()
    {
        if (triggered) {
            if (triggerTime < moveTime) {
                float f = Utils.smoothstep(0.0f, moveTime, triggerTime);
                transform.localPosition = Vector3.Lerp(startPosition, moveTarget, f);
                triggerTime += Time.deltaTime;
            }
            else {
                transform.localPosition = moveTarget;
                // Disabling stops Update, so the snap to the target above runs only once.
                enabled = false;
            }
        }
    }

    void EventPeeTargetHit(string _eventId)
    {
        if (triggered) {
            return;
        }
        if (_eventId == eventId) {
            startPosition = transform.localPosition;
            triggered = true;
            triggerTime = 0;
        }

    }
}
