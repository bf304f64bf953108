using System;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    public class DragItemPrefab : MonoBehaviour
    {
        public void Init(int itemId, int haveCount, int needCount) { throw new NotImplementedException(); }
    }
}
