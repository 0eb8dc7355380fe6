/*
 * Reads Unity touch input each frame and turns it into static gesture events that any script can
 * subscribe to. Update treats one finger as a drag while it moves, or as a swipe when it lifts
 * within half a second, and two fingers as a pinch zoom; LateUpdate counts quick repeat taps on
 * its own. A swipe end or a new two-finger touch sets the shared lastPosition to zero, which
 * blocks drags until the next one-finger Began. Each event is raised only when it has subscribers.
 */
using UnityEngine;

public class EasyGesture : MonoBehaviour
{

    /// <summary>
    /// For onDrag the speed argument is the finger's movement this frame; for onSwipe it is the
    /// total distance from where the touch began.
    /// </summary>
    public delegate void Swipe(Gesture dir, float speed);
    public delegate void Tap(int tapCount);
	public delegate void Zoom(Gesture dir, float value, float speed);

    public static event Swipe onSwipe;
    public static event Swipe onDrag;
    public static event Zoom onZoom;
    public static event Tap onTap;

    public enum Gesture
    {
        SWIPE_UP,
        SWIPE_DOWN,
        SWIPE_RIGHT,
        SWIPE_LEFT,
        DRAG_UP,
        DRAG_DOWN,
        DRAG_RIGHT,
        DRAG_LEFT,
        ZOOM_IN,
		ZOOM_OUT
    };



    private Vector2 lastPosition;
    private Vector2 beginPosition;
    /// <summary>
    /// delPosition and speed are static, so all EasyGesture instances share them, and both are
    /// rewritten on every one-finger frame.
    /// </summary>
    private static Vector2 delPosition;

    private float touchTime = 0f;


    private static float speed;

    /// <summary>
    /// Finger spacing from the last two-finger update; each Moved frame compares against it and
    /// then replaces it, so zoom values are per-frame changes.
    /// </summary>
    private float prevDis;

    /// <summary>
    /// Called by name through Invoke from LateUpdate, so renaming it breaks the delayed report.
    /// Resetting taps to zero lets the next Began with tapCount 1 start a new count.
    /// </summary>
    private void OnTap()
    {
        if (onTap != null)
            onTap(taps);

        taps = 0;
    }

    private int taps = 0;
    private void LateUpdate()
    {
        if (Input.touchCount == 0)
            return;

        // tapCount rises on each quick repeat tap. The report is put off 0.4 s and restarted on
        // each change, so a double tap gives one event with 2, not 1 then 2. Only a touch that
        // begins is counted, so a finger held down is reported once.
        if (Input.GetTouch(0).phase == TouchPhase.Began && taps != Input.GetTouch(0).tapCount)
        {
            if (IsInvoking("OnTap"))
                CancelInvoke("OnTap");

            taps = Input.GetTouch(0).tapCount;
            Invoke("OnTap", 0.4f);
        }
    }



    void Update()
    {
        int fingerCount = Input.touchCount;

        if (fingerCount == 0)
            return;


        //One finger - Swipe detection
        if (fingerCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            delPosition = touch.deltaPosition;
            speed = delPosition.magnitude;



            // A new touch restarts the drag origin, the swipe origin and the swipe timer.
            if (touch.phase == TouchPhase.Began)
            {
                lastPosition = touch.position;
                beginPosition = touch.position;
                touchTime = Time.time;

            }
            else
                //If there is move then it's drag
                if (onDrag != null && touch.phase == TouchPhase.Moved
                    && lastPosition != Vector2.zero)
                {
                    // Direction is measured from the previous Moved frame, not from the start, so
                    // the drag follows turns. The larger axis wins and a tie goes to the vertical
                    // branch: (3, -5) gives DRAG_DOWN and (4, 4) gives DRAG_UP.
                    Vector2 direction = touch.position - lastPosition;

                    lastPosition = touch.position;

                    if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                    {
                        if (direction.x > 0)
                        {
                            onDrag(Gesture.DRAG_RIGHT, speed);
                        }
                        else
                        {
                            onDrag(Gesture.DRAG_LEFT, speed);
                        }

                    }
                    else
                    {
                        if (direction.y > 0)
                        {
                            onDrag(Gesture.DRAG_UP, speed);

                        }
                        else
                        {
                            onDrag(Gesture.DRAG_DOWN, speed);

                        }

                    }
                }
                else
                {

                    if (onSwipe != null && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
                    {
                        //Swipe timing restriction

                        if ((Time.time - touchTime) > 0.5f)
                            return;

                        lastPosition = Vector2.zero;

                        // The swipe uses the whole path from beginPosition, so a 200-pixel stroke
                        // made in 0.3 s reports 200 whatever its per-frame speed was.
                        Vector2 direction = touch.position - beginPosition;

                        if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                        {
                            if (direction.x > 0)
                            {
                                onSwipe(Gesture.SWIPE_RIGHT, direction.magnitude);
                            }
                            else
                            {
                                onSwipe(Gesture.SWIPE_LEFT, direction.magnitude);
                            }
                        }
                        else
                        {
                            if (direction.y > 0)
                            {
                                onSwipe(Gesture.SWIPE_UP, direction.magnitude);
                            }
                            else
                            {
                                onSwipe(Gesture.SWIPE_DOWN, direction.magnitude);
                            }

                        }



                    }
                }

        }
        //Two finger - Zoom and Pinch detection
        else if (fingerCount == 2 && onZoom != null)
        {
            //Get the two finger touch!

            Touch newTouch1 = Input.GetTouch(0);
            Touch newTouch2 = Input.GetTouch(1);


            float m1 = newTouch1.deltaPosition.magnitude;
            float m2 = newTouch2.deltaPosition.magnitude;
            // The faster finger's movement this frame is passed as the zoom speed.
            float maxSpeed = m1>m2? m1: m2; 

            if (newTouch1.phase == TouchPhase.Began || newTouch2.phase == TouchPhase.Began)
            {
                // Either finger starting sets the baseline spacing and clears lastPosition, so no
                // one-finger drag resumes from the old point.
                prevDis = Vector2.Distance(newTouch1.position, newTouch2.position);
                lastPosition = Vector2.zero;
            }
            else
                if (newTouch1.phase == TouchPhase.Moved || newTouch2.phase == TouchPhase.Moved)
                {

                    float currTouchDis = Vector2.Distance(newTouch1.position, newTouch2.position);
                    // Spreading from 100 to 112 pixels gives diff 12 and ZOOM_IN with value 12;
                    // closing to 95 gives ZOOM_OUT with 5. A diff of exactly zero reports
                    // ZOOM_OUT.
                    float diff = currTouchDis - prevDis;


                    if (diff > 0)
                        onZoom(Gesture.ZOOM_IN, diff, maxSpeed);
                    else
                        onZoom(Gesture.ZOOM_OUT, -diff, maxSpeed);



                    prevDis = Vector2.Distance(newTouch1.position, newTouch2.position);
                }
                else if (newTouch1.phase == TouchPhase.Ended || newTouch2.phase == TouchPhase.Ended ||
                    newTouch1.phase == TouchPhase.Canceled || newTouch2.phase == TouchPhase.Canceled)
                {
                    prevDis = 0;
                }


        }


    }

}
