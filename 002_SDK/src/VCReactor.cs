using System;
using UnityEngine;
using Mimenia.SDK;

public abstract class VCReactor : MonoBehaviour
{
    protected virtual void OnVersionChanged(Player _player) { throw new NotImplementedException(); }
}
