/*
 * Moves this object in the direction of each drag reported by EasyGesture.onDrag, listening only
 * while the component is enabled.
 */
using UnityEngine;

public class DragExample : MonoBehaviour 
{
	void OnGUI () 
	{

	}

    void OnEnable()
    {
        EasyGesture.onDrag += new EasyGesture.Swipe(OnDrag);
    }

    void OnDisable()
    {
        // A new delegate for the same instance and method compares equal, so this removes the
        // handler added in OnEnable.
        EasyGesture.onDrag -= new EasyGesture.Swipe(OnDrag);
    }

    void OnDrag(EasyGesture.Gesture type, float speed)
    {
 		Debug.Log("swipe");
        
        // speed is the finger's movement this frame in screen pixels, so scaling by Time.deltaTime
        // gives this frame's step.
        switch (type)
        {
            case EasyGesture.Gesture.DRAG_DOWN:
                transform.Translate(Vector3.down * speed * Time.deltaTime);
                break;
            case EasyGesture.Gesture.DRAG_UP:
				transform.Translate(Vector3.up * speed * Time.deltaTime);
                break;
            case EasyGesture.Gesture.DRAG_LEFT:
				transform.Translate(Vector3.left * speed * Time.deltaTime);
                break;
            case EasyGesture.Gesture.DRAG_RIGHT:
				transform.Translate(Vector3.right * speed * Time.deltaTime);
                break;


        }
    }


}
