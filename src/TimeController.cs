using UnityEngine;

/// <summary>
/// Sits on the main camera during gameplay; spritRender disables it when the mission panel opens.
/// </summary>
public class TimeController : MonoBehaviour
{
}
