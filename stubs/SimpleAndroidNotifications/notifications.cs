// Stand-in for the Simple Android Notifications plug-in: timing holds a field of it and calls
// nothing, so it has no members.
namespace Assets.SimpleAndroidNotifications
{
    public class notifications
    {
    }
}
