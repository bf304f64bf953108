using System;
using UnityEngine;
using Mimenia.SDK.Entities;

public class EntityView : MonoBehaviour
{
    public EntityBase Entity { get { throw new NotImplementedException(); } }
}
