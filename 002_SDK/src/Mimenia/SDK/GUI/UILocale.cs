/*
 * An empty Unity component with no fields or behaviour.
 */
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    public class UILocale : MonoBehaviour
    {
    }
}
