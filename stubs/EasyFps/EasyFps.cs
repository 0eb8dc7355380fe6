// Stand-in for the EasyFps frame-counter asset (and its UnityStandardAssets.Utility namespace):
// an empty component, since nothing is drawn.
using UnityEngine;

public class EasyFps : MonoBehaviour
{
}

namespace UnityStandardAssets.Utility
{
}
