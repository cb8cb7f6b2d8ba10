/*
 * Log levels numbered from Verbose at 1 up to Suppress at 7.
 */
namespace com.adjust.sdk
{
    public enum AdjustLogLevel {
		Verbose = 1,
        Debug,
        Info,
		Warn,
        Error,
        Assert,
		Suppress
    }
}
