using System;
using UnityEngine;

namespace Mimenia.SDK
{
    public class UIQuestNotification : MonoBehaviour
    {
        public static UIQuestNotification Instance;
        public QuestData Quest { get { throw new NotImplementedException(); } }
    }
}
