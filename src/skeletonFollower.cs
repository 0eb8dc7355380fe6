/*
 * Each frame, makes one rig follow another by copying local positions from the bones in the O
 * fields onto the matching bones in the N fields. The copy covers the root, the pelvis, both leg
 * chains from hip to toe, and the two Spline bones. Only local position is copied, so each
 * follower bone keeps its own rotation and scale. The match holds only if both rigs have the same
 * parent hierarchy, because local positions are relative to each bone's parent.
 */
using UnityEngine;

public class skeletonFollower : MonoBehaviour
{

    /// <summary>
    /// The source rig, whose bones are read each frame.
    /// </summary>
    [Header("original player bone")]
    public Transform RootO;
    public Transform PelvisO;
    public Transform lHipO;
    public Transform lKneeO;
    public Transform lAnkleO;
    public Transform lBallO;
    public Transform lToeO;
    public Transform rHipO;
    public Transform rKneeO;
    public Transform rAnkleO;
    public Transform rBallO;
    public Transform rToeO;

    public Transform Spline01O;
    public Transform Spline02O;
    public Transform ChestO;
    public Transform lClaivicleO;
    public Transform lArmO;
    public Transform lElbowO;
    public Transform lWristO;
    public Transform lIndex01O;
    public Transform lIndex02O;
    public Transform lIndex03O;
    public Transform lMiddle01O;
    public Transform lMiddle02O;
    public Transform lMiddle03O;
    public Transform lThumb01O;
    public Transform lThumb02O;
    public Transform lThumb03O;
    public Transform rClaivicleO;
    public Transform rArmO;
    public Transform rElbowO;
    public Transform rWristO;
    public Transform rIndex01O;
    public Transform rIndex02O;
    public Transform rIndex03O;
    public Transform rMiddle01O;
    public Transform rMiddle02O;
    public Transform rMiddle03O;
    public Transform rThumb01O;
    public Transform rThumb02O;
    public Transform rThumb03O;
    public Transform neckO;

    /// <summary>
    /// The follower rig, whose bones are written each frame. Every pair used in Update must be
    /// assigned, or the first access throws and stops the rest of that frame's copy.
    /// </summary>
    [Header("new player bone")]
    public Transform RootN;
    public Transform PelvisN;
    public Transform lHipN;
    public Transform lKneeN;
    public Transform lAnkleN;
    public Transform lBallN;
    public Transform lToeN;
    public Transform rHipN;
    public Transform rKneeN;
    public Transform rAnkleN;
    public Transform rBallN;
    public Transform rToeN;

    public Transform Spline01N;
    public Transform Spline02N;
    public Transform ChestN;
    public Transform lClaivicleN;
    public Transform lArmN;
    public Transform lElbowN;
    public Transform lWristN;
    public Transform lIndex01N;
    public Transform lIndex02N;
    public Transform lIndex03N;
    public Transform lMiddle01N;
    public Transform lMiddle02N;
    public Transform lMiddle03N;
    public Transform lThumb01N;
    public Transform lThumb02N;
    public Transform lThumb03N;
    public Transform rClaivicleN;
    public Transform rArmN;
    public Transform rElbowN;
    public Transform rWristN;
    public Transform rIndex01N;
    public Transform rIndex02N;
    public Transform rIndex03N;
    public Transform rMiddle01N;
    public Transform rMiddle02N;
    public Transform rMiddle03N;
    public Transform rThumb01N;
    public Transform rThumb02N;
    public Transform rThumb03N;
    public Transform neckN;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // This runs in Update, before Unity's animation pass for the frame, so it copies the pose
        // the source had after the previous frame's animation.
        RootN.localPosition = RootO.localPosition;
        PelvisN.localPosition = PelvisO.localPosition;
        lHipN.localPosition = lHipO.localPosition;
        lKneeN.localPosition = lKneeO.localPosition;
        lAnkleN.localPosition = lAnkleO.localPosition;
        lBallN.localPosition = lBallO.localPosition;
        lToeN.localPosition = lToeO.localPosition;
        rHipN.localPosition = rHipO.localPosition;
        rKneeN.localPosition = rKneeO.localPosition;
        rAnkleN.localPosition = rAnkleO.localPosition;
        rBallN.localPosition = rBallO.localPosition;
        rToeN.localPosition = rToeO.localPosition;
        // If Spline01O has local position (0, 0.2, 0), Spline01N gets exactly (0, 0.2, 0). Its
        // world position then depends on its own parent's transform.
        Spline01N.localPosition = Spline01O.localPosition;
        Spline02N.localPosition = Spline02O.localPosition;

    }

}
