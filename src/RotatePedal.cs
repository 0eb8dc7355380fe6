using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Rotates the pedal wheel to follow the hand but only in one direction; when released it spins
/// back to its rest angle.
/// </summary>
public class RotatePedal : MonoBehaviour {

    public Image Wheel;
    public RectTransform WheelHandle;
    public float speed;
    public GameObject SpeedIncreamentCollider;
    public bool canRotate;
    Vector3 dir;
    float angle;
    bool checkPoint;

    [SerializeField]
    float pangle = 90;
    public Transform hand;
    public void Start()
    {
    
    }


    private void OnDisable()
    {
     
        Wheel.gameObject.SetActive(false);
        SpeedIncreamentCollider.SetActive(false);
    }

   

    private void OnEnable()
    {
     
        Wheel.gameObject.SetActive(true);
        SpeedIncreamentCollider.SetActive(true);
    }


   

   

    public void FixedUpdate()
    {
        // The wheel follows a finger while one is down.
        canRotate = Input.touchCount > 0;
        if (canRotate)
        {
                hand.position = Input.GetTouch(0).position;
                //this piece of code rotates the wheel in the direction of the hand position and doesnt let it rotate in opposite direction or backwards
                dir = hand.position;
                float adjacent = dir.x - Wheel.transform.position.x;
                float opposite = dir.y - Wheel.transform.position.y;

                float angle = Mathf.Atan2(opposite, adjacent) * Mathf.Rad2Deg;
                // Accepts the new angle only when it does not exceed the previous one, so the
                // wheel moves clockwise only; the second clause lets it cross from just under 15
                // degrees to above 345.
                if ((angle + 360) % 360 - (pangle + 360) % 360 <= 0 || ((pangle + 360) % 360 < 15 && (angle + 360) % 360 > 345))
                {
                    // The wheel is drawn 20 degrees behind the hand angle.
                    Quaternion rot = Quaternion.AngleAxis((angle - 20 + 360) % 360, Vector3.forward);

                    Wheel.transform.rotation = rot;
                    // A wheel turned on to a new angle pedals the rider.
                    if (angle != pangle) FindObjectOfType<PlayerAnimator>().rotating = true;
                    pangle = angle;
                }
        }
        else if ((int)((Wheel.transform.eulerAngles.z + 360) % 360) != 90)
        {
           // The last step stops halfway into the rest degree, so a fast wheel cannot skip it.
           Wheel.transform.Rotate(0, 0, Mathf.Min(Time.deltaTime * speed, Mathf.Repeat(90.5f - Wheel.transform.eulerAngles.z, 360)));
            pangle = (Wheel.transform.eulerAngles.z + 360) % 360;
        }
    }
}
