using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Tools;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// The game's main screen: the Facebook quest's button and the special offer's button with its
    /// countdown.
    /// </summary>
    public class UIMainInterface : MonoBehaviour
    {
        public static UIMainInterface MainInterface;
        public Button SpecialOfferButton;

        [SerializeField] private Text offerTimeText;
        [SerializeField] private Button fbButton;
        [SerializeField] private int fbLevelRequired = 3;

        /// <summary>
        /// Level the Facebook features need.
        /// </summary>
        public int FBLevelRequired { get { return fbLevelRequired; } }

        void Awake()
        {
            MainInterface = this;
            fbButton.onClick.AddListener(() => GUIManager.Instance.GetWindow<UISuperFriendly>().Open());
            Player.OnLoaded += OnPlayerLoaded;
        }

        void OnDestroy()
        {
            Player.OnLoaded -= OnPlayerLoaded;
        }

        /// <summary>
        /// The Facebook quest's button follows the loaded stage.
        /// </summary>
        void OnPlayerLoaded(Player _player, bool _first)
        {
            if (_player.IsCurrent())
                UISuperFriendly.instance.Load();
        }

        /// <summary>
        /// Puts back the building being moved. The start has no move mode, so no building is being
        /// moved and there is nothing to put back.
        /// </summary>
        public IEnumerator ResetObject(bool flag)
        {
            yield break;
        }

        /// <summary>
        /// The Facebook quest's button shows while the quest is unfinished; done: all its steps
        /// are.
        /// </summary>
        public void ShowFBButton(bool show, bool done)
        {
            fbButton.gameObject.SetActive(show && !done);
        }

        public void UpdateOfferTime(long secondsLeft)
        {
            offerTimeText.text = Clocks.SecToTime(secondsLeft);
        }

        public void RefreshOfferButton(bool active)
        {
            SpecialOfferButton.gameObject.SetActive(active);
        }
    }
}
