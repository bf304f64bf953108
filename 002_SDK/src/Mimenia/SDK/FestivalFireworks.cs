using System;
using UnityEngine;

namespace Mimenia.SDK
{
    public class FestivalFireworks : MonoBehaviour
    {
        public static void Play() { throw new NotImplementedException(); }
    }
}
