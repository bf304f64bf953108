using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.GUI;

namespace Mimenia.SDK
{
    /// <summary>
    /// The storage is full: tells the player to extend it.
    /// </summary>
    public class UIExtendStorageInterface : WindowBase
    {
        [SerializeField] Button closeButton;

        protected override void Awake()
        {
            base.Awake();
            closeButton.onClick.AddListener(Close);
        }

        public static void Show()
        {
            GUIManager.Instance.GetWindow<UIExtendStorageInterface>().Open();
        }
    }
}
