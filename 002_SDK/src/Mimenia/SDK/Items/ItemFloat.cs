using System;

namespace Mimenia.SDK.Items
{
    [System.Serializable] public class ItemFloat
    {
    }
}
