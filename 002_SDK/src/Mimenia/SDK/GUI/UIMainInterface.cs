using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
    public class UIMainInterface : MonoBehaviour
    {
        public static UIMainInterface MainInterface;
        public Button SpecialOfferButton;
        public int FBLevelRequired { get { throw null; } }
        public IEnumerator ResetObject(bool flag) { throw null; }
        public void ShowFBButton(bool show, bool done) { throw null; }
        public void UpdateOfferTime(long secondsLeft) { throw null; }
        public void RefreshOfferButton(bool active) { throw null; }
    }
}
