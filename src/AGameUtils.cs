using UnityEngine;

/// <summary>
/// Helpers shared by the menus.
/// </summary>
public static class AGameUtils
{
    /// <summary>
    /// Opens a feedback mail to the developer, at the domain of the privacy-policy link.
    /// </summary>
    public static void SendFeedbackMail()
    {
        Application.OpenURL("mailto:feedback@sampledeveloper.example?subject=Truck%20game%20feedback");
    }
}
