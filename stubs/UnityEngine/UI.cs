// Plain stand-in for Unity's UI.
namespace UnityEngine.UI;

public class Slider : Component
{
    /// <summary>
    /// Not clamped to 0..1 here, unlike Unity's Slider.
    /// </summary>
    public float value;
}
