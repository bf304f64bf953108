// Stands in for the Facebook SDK for Unity: only its namespace is imported (sign-in goes through SocialManager).
namespace Facebook.Unity
{
    public class FB { }
}
