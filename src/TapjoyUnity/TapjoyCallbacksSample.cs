namespace TapjoyUnity
{
    /// <summary>
    /// Sample subclass that shows where an app supplies its own user id.
    /// </summary>
    public class TapjoyCallbacksSample : TapjoyRuntimeCallbacks
    {
        public override string GetFyberUserId()
        {
            // If you are using the SDK to send the user id,
            // return the SDK provided user id
            return string.Empty;
        }
    }
}
