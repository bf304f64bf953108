using System;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    public class GroupLayoutPool : MonoBehaviour
    {
        public Component getElement(int index, bool a, bool b) { throw new NotImplementedException(); }
    }
}
