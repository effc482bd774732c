/*
 * Three impact levels, from Light to Heavy.
 */
namespace TapticPlugin
{
    public enum ImpactFeedback
    {
        Light,
        Medium,
        Heavy
    }
}
