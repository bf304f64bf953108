/*
 * A component with no members or behaviour of its own.
 */
using UnityEngine;

namespace Mimenia.SDK
{
    public class BubbleButton : MonoBehaviour
    {
    }
}
