/*
 * Drives the main camera from touch input. With exactly two touches, horizontal drags of the left
 * and right fingers change the field of view. With any other nonzero count, the first finger pans
 * the camera over x and z. Each gesture keeps its last point in startLeft, startRight or
 * startMove, where Vector3.zero means no drag is tracked, and each Moved phase measures from that
 * point and then advances it. Zoom stays between minFiewOfView and the view read at Start, and
 * panning stays inside cameraMinPos and cameraMaxPos.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using ZALVALIX;

public class CameraController : MonoBehaviour
{
    public enum Projection
    {
        Orthographic,
        Perspective
    }
    public Projection projection = Projection.Orthographic;
    /// <summary>
    /// min and max bound this object's own position in Move, separately from the camera pan limits.
    /// </summary>
    public Vector3 min, max;
    public float moveSpeed;

    private Vector3 joyStickPos = Vector3.zero;
    public Vector3 cameraMinPos;
    public Vector3 cameraMaxPos;
    public float zoomSpeed;
    public float minFiewOfView;
    private Vector3 startLeft = Vector3.zero;
    private Vector3 startRight = Vector3.zero;

    private Vector3 startMove = Vector3.zero;
    /// <summary>
    /// Moves by joyStickPos scaled by frame time and moveSpeed, then clamps each axis into the box
    /// from min to max.
    /// </summary>
    void Move(Vector3 pos)
    {
        transform.Translate(joyStickPos * Time.deltaTime * moveSpeed);
        transform.position = new Vector3(
            ZALVALIX.EaFloat.clamp(transform.position.x, min.x, max.x),
            ZALVALIX.EaFloat.clamp(transform.position.y, min.y, max.y),
            ZALVALIX.EaFloat.clamp(transform.position.z, min.z, max.z)
            );
    }
    private Camera _eventCamera;
    /// <summary>
    /// Camera.main is looked up on first use and then cached.
    /// </summary>
    Camera eventCamera => _eventCamera ?? (_eventCamera = Camera.main);
    /// <summary>
    /// Casts a ray from the mouse position and returns true only when it hits a collider not tagged
    /// GameController, so no hit, or a hit on a tagged collider, gives false.
    /// </summary>
    bool IsPointerOverUI()
    {
        RaycastHit hit = new RaycastHit();

        Ray ray = eventCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast (ray, out hit))
        {
            if (hit.collider && !hit.collider.CompareTag("GameController")) return true;
        }
        return false;
    }
    private float baseFiewOfView;
    void Start()
    {
        // The starting field of view becomes the zoom-out limit, so the view can never widen past
        // what the scene begins with.
        baseFiewOfView = eventCamera.fieldOfView;
    }
    void Update()
    {
        if (Input.touchCount == 2)
        {
            var touchs = Input.touches.Take(2).ToList();
            // The touches are told apart by x: the rightmost is maxPos and the leftmost is minPos.
            // If both share one x, both lookups return the first touch.
            var maxPos = touchs.FirstOrDefault(t => t.position.x == touchs.Max(tc => tc.position.x));
            var minPos = touchs.FirstOrDefault(t => t.position.x == touchs.Min(tc => tc.position.x));
            // Clearing startMove during a pinch means a one-finger pan that follows starts from a
            // fresh point rather than a stale one.
            startMove = Vector3.zero;
            // touch Left
            switch (minPos.phase)
            {
                case TouchPhase.Began:
                    startLeft = minPos.position;
                    break;
                case TouchPhase.Moved:
                    if (startLeft == Vector3.zero) break;
                    // null when the finger did not move sideways, true when the left finger moved
                    // left, false when it moved right.
                    var value = minPos.position.x == startLeft.x ? (bool?)null :
                    minPos.position.x < startLeft.x ? true : false;
                    // The square root of the square is the absolute horizontal distance, e.g. from
                    // x=300 to x=260 gives 40.
                    var leftDelta = Mathf.Sqrt(Mathf.Pow(minPos.position.x - startLeft.x, 2));
                    // Left finger moving right widens the view and moving left narrows it, e.g.
                    // delta 40, zoomSpeed 0.5 and a 0.02 s frame change it by 0.4 degrees before
                    // clamping.
                    if (value == false)
                    {
                        eventCamera.fieldOfView = Mathf.Clamp(eventCamera.fieldOfView + leftDelta * zoomSpeed * Time.deltaTime,
                        minFiewOfView, baseFiewOfView);
                    }
                    else if (value == true)
                    {
                        eventCamera.fieldOfView = Mathf.Clamp(eventCamera.fieldOfView - leftDelta * zoomSpeed * Time.deltaTime,
                        minFiewOfView, baseFiewOfView);
                    }
                    // Advancing the anchor each frame makes each step measure only movement since
                    // the previous frame.
                    startLeft = minPos.position;
                    break;
                case TouchPhase.Ended:
                    startLeft = Vector3.zero;
                    break;
            }
            // touch Right
            switch (maxPos.phase)
            {
                case TouchPhase.Began:
                    startRight = maxPos.position;
                    break;
                case TouchPhase.Moved:
                    if (startRight == Vector3.zero) break;
                    // Mirrors the left finger: true means the right finger moved right, which
                    // narrows the view, so spreading the fingers zooms in and pinching zooms out.
                    var value = maxPos.position.x == startRight.x ? (bool?)null :
                    maxPos.position.x > startRight.x ? true : false;
                    var rightDelta = Mathf.Sqrt(Mathf.Pow(maxPos.position.x - startRight.x, 2));
                    if (value == false)
                    {
                        eventCamera.fieldOfView = Mathf.Clamp(eventCamera.fieldOfView + rightDelta * zoomSpeed * Time.deltaTime,
                        minFiewOfView, baseFiewOfView);
                    }
                    else if (value == true)
                    {
                        eventCamera.fieldOfView = Mathf.Clamp(eventCamera.fieldOfView - rightDelta * zoomSpeed * Time.deltaTime,
                        minFiewOfView, baseFiewOfView);
                    }
                    startRight = maxPos.position;
                    break;
                case TouchPhase.Ended:
                    startRight = Vector3.zero;
                    break;
            }
        }
        else if(Input.touchCount > 0) 
        {
            var touch = Input.GetTouch(0);
            switch(touch.phase)
            {
                case TouchPhase.Began:
                    startMove = touch.position;
                    break;
                case TouchPhase.Moved:
                    // A Moved phase with no anchor, as after a pinch, only sets the anchor, so the
                    // camera does not jump on that frame.
                    if(startMove == Vector3.zero)
                    {
                        startMove = touch.position;
                        break;
                    }
                    // A drag over a UI element, whether checked for the pointer or for this
                    // finger, leaves the camera and the anchor unchanged.
                    if(EventSystem.current.IsPointerOverGameObject() || EventSystem.current.IsPointerOverGameObject(touch.fingerId)) break;
                    var delta = new Vector2(Mathf.Sqrt(Mathf.Pow(touch.position.x - startMove.x, 2)),
                    Mathf.Sqrt(Mathf.Pow(touch.position.y - startMove.y, 2)));

                    // Screen axes map crosswise: dragging up adds to local x and dragging right
                    // subtracts from local z, e.g. 10 px right and 5 up give x += 5 and z -= 10,
                    // each times deltaTime and moveSpeed.
                    eventCamera.transform.localPosition += new Vector3(touch.position.y == startMove.y ? 0 :
                    touch.position.y < startMove.y ? -delta.y : delta.y, 0,
                    touch.position.x == startMove.x ? 0 :
                    touch.position.x < startMove.x ? delta.x : -delta.x) * Time.deltaTime * moveSpeed;
                    // Only x and z are clamped, so the camera height stays as it was.
                    eventCamera.transform.localPosition = new Vector3(
                        Mathf.Clamp(eventCamera.transform.localPosition.x, cameraMinPos.x, cameraMaxPos.x),
                        eventCamera.transform.localPosition.y,
                        Mathf.Clamp(eventCamera.transform.localPosition.z, cameraMinPos.z, cameraMaxPos.z));
                    startMove = touch.position;
                    break;
                case TouchPhase.Ended:
                    // Resetting the anchor makes the next drag start from its own Began point.
                    startMove = Vector3.zero;
                    break;
            }
        }
    }
}
