using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
    public class TutorialStage : MonoBehaviour
    {
    }
}
