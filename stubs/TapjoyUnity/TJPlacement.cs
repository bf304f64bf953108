// Stands in for the Tapjoy Unity plug-in: a placement whose content (offer wall, banner) loads at once when requested.
namespace TapjoyUnity
{
    public class TJPlacement
    {
        private readonly string name;
        private bool ready;

        private TJPlacement(string _name)
        {
            name = _name;
        }

        public static TJPlacement CreatePlacement(string placementName)
        {
            return new TJPlacement(placementName);
        }

        public void RequestContent()
        {
            ready = true;
        }

        public bool IsContentReady()
        {
            return ready;
        }

        /// <summary>Shows the loaded content; it must be requested again before the next show.</summary>
        public void ShowContent()
        {
            Tapjoy.Record("ShowContent " + name);
            ready = false;
        }
    }
}
