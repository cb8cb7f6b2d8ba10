/*
 * The two SDK environments: sandbox and production.
 */
namespace com.adjust.sdk
{
    public enum AdjustEnvironment {
		Sandbox,
        Production
    };
}
