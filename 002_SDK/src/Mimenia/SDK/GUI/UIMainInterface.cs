using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
    public class UIMainInterface : MonoBehaviour
    {
        public static UIMainInterface MainInterface;
        public Button SpecialOfferButton;
        public int FBLevelRequired { get { throw new NotImplementedException(); } }
        public IEnumerator ResetObject(bool flag) { throw new NotImplementedException(); }
        public void ShowFBButton(bool show, bool done) { throw new NotImplementedException(); }
        public void UpdateOfferTime(long secondsLeft) { throw new NotImplementedException(); }
        public void RefreshOfferButton(bool active) { throw new NotImplementedException(); }
    }
}
