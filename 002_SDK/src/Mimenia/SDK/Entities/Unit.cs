using System;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
    public class Unit : MonoBehaviour
    {
        public bool IsMoving { get { throw new NotImplementedException(); } }
        public UnitAppearance appearance { get { throw new NotImplementedException(); } }
    }
}
