// Stand-in for the Adjust SDK's types that IAdjust names (com.adjust.sdk); nothing calls them here.
namespace com.adjust.sdk
{
    public class AdjustAttribution
    {
    }

    public class AdjustConfig
    {
    }

    public class AdjustEvent
    {
    }
}
