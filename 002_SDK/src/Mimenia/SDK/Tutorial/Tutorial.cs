using System;
using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
    public class Tutorial : MonoBehaviour
    {
        public void Begin() { throw new NotImplementedException(); }
    }
}
