/*
 * Orbits this object around target at a fixed distance. Start takes yaw and pitch from the current
 * rotation and hooks drag events on the first EventTrigger found, which switch isDrag on and off.
 * Each frame, dragging changes the angles from mouse input, and both branches ease rotation and
 * position toward the orbit pose.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MouseOrbitScript : MonoBehaviour
{

    public Transform target;
    public bool isDrag;
    public float distance = 10.0f; 
    public float lerpSpeed = 15.0f; 
    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;
    public float yMinLimit = -20f;
    public float yMaxLimit = 80f; 
    public Quaternion rotation;
    public Vector3 position;


    private float x;
    private float y;
    private Camera cam;
    private Event mouseEvent;

    void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        // Needs an active EventTrigger in the scene to attach the drag listeners to.
        HandleDragEvent();
        cam = GetComponent<Camera>();
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
        Time.timeScale = 1; 
    }

    void Update()
    {
        if (isDrag)
        {
            // Each unit of mouse axis turns yaw by xSpeed * 0.02, so 250 * 0.02 = 5 degrees.
            x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            rotation = Quaternion.Euler(y, x, 0);
            // Places the camera distance units behind target on the rotated axis: with zero angles
            // and distance 10 it sits at target + (0, 0, -10).
            position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
            // Closes lerpSpeed * deltaTime of the gap each frame, about 0.25 at 15 and 60 fps, so
            // motion eases out.
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, lerpSpeed * Time.deltaTime);
            transform.position = Vector3.Lerp(transform.position, position, lerpSpeed * Time.deltaTime);
        }
        else
        {
            // Same easing without input, so the camera keeps following a moving target.
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            rotation = Quaternion.Euler(y, x, 0);
            position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, lerpSpeed * Time.deltaTime);
            transform.position = Vector3.Lerp(transform.position, position, lerpSpeed * Time.deltaTime);
        }


    }

    float ClampAngle(float angle, float min, float max)
    {
        // Wraps by one turn only, then clamps: -370 becomes -10, which already lies inside -20 to
        // 80.
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    public void HandleDragEvent()
    {
        EventTrigger camTouchHold = FindObjectOfType<EventTrigger>();
        EventTrigger.Entry onDrag = new EventTrigger.Entry();
        EventTrigger.Entry onEndDrag = new EventTrigger.Entry();
        onDrag.eventID = EventTriggerType.Drag;
        onEndDrag.eventID = EventTriggerType.EndDrag;
        onDrag.callback.AddListener((data) =>
        {
            OnPointerDrag((PointerEventData)data);
        });
        onEndDrag.callback.AddListener((data) =>
        {
            OnEndDrag((PointerEventData)data);
        });
        camTouchHold.triggers.Add(onDrag);
        camTouchHold.triggers.Add(onEndDrag);
    }

    public void OnPointerDrag(PointerEventData eventData)
    {
        Debug.Log("Drag");
        isDrag = true;
    }

    public void OnEndDrag (PointerEventData eventData)
    {
        isDrag = false;
    }

}
