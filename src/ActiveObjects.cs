using UnityEngine;

/// <summary>
/// While activewait is true, GuiController.TypeText leaves the time scale alone.
/// </summary>
public class ActiveObjects : MonoBehaviour
{
    public static bool activewait;
}
