namespace TapjoyUnity
{
    public class TJPlacement
    {
        public static TJPlacement CreatePlacement(string placementName) { throw null; }
        public void RequestContent() { throw null; }
        public bool IsContentReady() { throw null; }
        public void ShowContent() { throw null; }
    }
}
