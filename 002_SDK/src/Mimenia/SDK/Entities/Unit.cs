using UnityEngine;

namespace Mimenia.SDK.Entities
{
    public class Unit : MonoBehaviour
    {
        public bool IsMoving { get { throw null; } }
        public UnitAppearance appearance { get { throw null; } }
    }
}
