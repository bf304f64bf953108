using System;
using UnityEngine;

namespace Mimenia.SDK.Items
{
    public class DropContainer : MonoBehaviour
    {
        public static DropContainer Instance { get { throw new NotImplementedException(); } }
        public void Use(int itemId, int count) { throw new NotImplementedException(); }
    }
}
