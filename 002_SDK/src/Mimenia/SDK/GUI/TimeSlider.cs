using UnityEngine;

namespace Mimenia.SDK.GUI
{
    public class TimeSlider : MonoBehaviour
    {
        public int Value { get { throw null; } set { } }
        public void SetWithoutAnimation(int current, int max) { throw null; }
    }
}
