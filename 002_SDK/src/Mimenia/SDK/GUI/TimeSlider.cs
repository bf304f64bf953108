using System;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    public class TimeSlider : MonoBehaviour
    {
        public int Value { get { throw new NotImplementedException(); } set { } }
        public void SetWithoutAnimation(int current, int max) { throw new NotImplementedException(); }
    }
}
