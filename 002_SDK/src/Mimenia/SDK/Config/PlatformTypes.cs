/*
 * Store targets; BundleManager.platform returns ANDROID for this build.
 */
namespace Mimenia.SDK.Config
{
    public enum PlatformTypes { IOS, ANDROID, AMAZON }
}
