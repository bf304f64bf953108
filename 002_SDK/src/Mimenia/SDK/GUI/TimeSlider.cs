using UnityEngine;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// Time left out of a whole: its fill is as long as the part left.
    /// </summary>
    public class TimeSlider : MonoBehaviour
    {
        [SerializeField] private Transform fill;

        int current;
        int max = 1;

        /// <summary>
        /// Seconds left.
        /// </summary>
        public int Value
        {
            get { return current; }
            set
            {
                current = value;
                fill.localScale = new Vector3(max > 0 ? (float)current / max : 0, 1, 1);
            }
        }

        public void SetWithoutAnimation(int current, int max)
        {
            this.max = max;
            Value = current;
        }
    }
}
