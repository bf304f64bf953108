namespace UnityEngine.Purchasing
{
    public class AmazonApps
    {
        public const string Name = "AmazonAppStore";
    }
}
