/*
 * Three notification kinds: Success, Warning and Error.
 */
namespace TapticPlugin
{
    public enum NotificationFeedback
    {
        Success,
        Warning,
        Error
    }
}
