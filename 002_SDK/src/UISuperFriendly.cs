/*
 * Runs a three-step social quest: log in to Facebook, open the forum link, then have at least
 * FriendsRequired friends. Each step grants 3, 5 or 10 gems through the gems-gift window. The
 * reached step is a static value persisted under the "fbquest" key, so it is shared by every
 * instance and read by the buttons and the main interface. Each button passes its step number to
 * FBButtonPressed, which advances only from the step directly before it. Load pushes the stage to
 * the main-interface button.
 */
using System.Collections.Generic;
using Mimenia.SDK;
using Mimenia.SDK.Config;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.Tools;
using UnityEngine;
using UnityEngine.UI;
using EventDispatcher = Mimenia.SDK.EventDispatcher;
using Object = UnityEngine.Object;

public class UISuperFriendly : WindowBase
{
    public int FriendsRequired = 3;
    public UISuperFriendlyButton[] buttons;
    public Button CloseButton;

    private System.Action<int> onClick;
    /// <summary>
    /// Quest progress from 0 to 3; 3 means every step is done.
    /// </summary>
    private static int questStage;

    private string LikeURL
    {
        get
        {
            return BundleManager.forumLink;
        }
    }

    public static int QuestStage
    {
        get { return questStage; }
    }

    public static bool QuestDone
    {
        get { return questStage >= 3; }
    }

    public static UISuperFriendly instance = null;
    
    protected override void Awake()
    {
        instance = this;
        // Any handlers already bound to the key are removed before these are added.
        PlayerData.SerializationUnsubscribe("fbquest");
        PlayerData.SerializationSubscribe<JsonObject>("fbquest", OnSerialize, OnDeserialize);
        onClick += FBButtonPressed;
    }

    private void OnDeserialize(Player player, JsonObject jsonObject)
    {
        // A missing value restores stage 0.
        questStage = JSONHelper.Get<int>(jsonObject, "questStage", 0);
    }

    private JsonObject OnSerialize(Player player)
    {
        JsonObject obj = new JsonObject();
        obj["questStage"] = questStage;
        return obj;
    }

    public void FBButtonPressed(int FBType)
    {
        if (FBType > questStage)
        {
            // Step 1 completes immediately when already logged in; otherwise it starts a login and
            // lets CheckFBLogin finish the step.
            if (FBType == 1 && questStage == 0)
            {
                bool loggedIn = SocialManager.facebookLoggedIn;

                if (loggedIn)
                {
                    questStage = 1;

                    Load();

                    UIGemsGift gemsGift = GUIManager.Instance.GetWindow<UIGemsGift>();
                    gemsGift.Init(
                        delegate
                        {
                            // The gems are added only inside the gift window's callback, not when
                            // the stage advances.
                            Player.Current.Items.AddItem(new Item(Player.Current.Items.Gems.id, 3), null, StatisticTag.SuperFriend, ProcessMethod.IgnoreMaximum);
                        }, Player.Current.Items.Gems.id, 3, "FB_QUEST_1");
                }
                else
                {
                    SocialManager.FacebookLogin(CheckFBLogin);
                   
                }
            }
            else if (FBType == 2 && questStage == 1)
            {
                // Step 2 advances as soon as the link is opened; nothing confirms that the page
                // was liked.
                NativeTools.OpenURL(LikeURL);

                questStage = 2;

                Load();

                UIGemsGift gemsGift = GUIManager.Instance.GetWindow<UIGemsGift>();
                gemsGift.Init(
                    delegate
                    {
                        Player.Current.Items.AddItem(new Item(Player.Current.Items.Gems.id, 5), null, StatisticTag.SuperFriend, ProcessMethod.IgnoreMaximum);
                        // The window reopens after the reward only when the friend count already
                        // meets step 3's requirement.
                        if (SocialManager.friends.Count >= FriendsRequired)
                        {
                            Open();
                        }

                    }, Player.Current.Items.Gems.id, 5, "FB_QUEST_2");
            }
            else if (FBType == 3 && questStage == 2)
            {
                List<SocialManager.SocialData> friends = SocialManager.friends;
                if (friends.Count >= FriendsRequired)
                {
                    questStage = 3;

                    Load();

                    UIGemsGift gemsGift = GUIManager.Instance.GetWindow<UIGemsGift>();
                    gemsGift.Init(
                        delegate
                        {
                            Player.Current.Items.AddItem(new Item(Player.Current.Items.Gems.id, 10), null, StatisticTag.SuperFriend, ProcessMethod.IgnoreMaximum);
                        }, Player.Current.Items.Gems.id, 10, "FB_QUEST_3");
                }
                else
                {
                    // With too few friends, an app request is sent and the window closes without
                    // advancing.
                    SocialManager.AppRequest();
                    Close();
                }
            }
        }
    }

    /// <summary>
    /// Login callback for step 1; it advances only if the login succeeded, and the button state is
    /// refreshed either way.
    /// </summary>
    private void CheckFBLogin()
    {
        bool loggedIn = SocialManager.facebookLoggedIn;

        if (loggedIn)
        {
            questStage = 1;

            Load();

            UIGemsGift gemsGift = GUIManager.Instance.GetWindow<UIGemsGift>();
            gemsGift.Init(
                delegate
                {
                    Player.Current.Items.AddItem(new Item(Player.Current.Items.Gems.id, 3), null, StatisticTag.SuperFriend, ProcessMethod.IgnoreMaximum);
                }, Player.Current.Items.Gems.id, 3, "FB_QUEST_1");
        }

        Load();
    }

    public void Load()
    {
	    // The quest button stays visible until stage 3, and the second flag reports completion.
	    UIMainInterface.MainInterface.ShowFBButton(questStage < 3, questStage == 3);
    }

    public override void OnOpen()
    {
        foreach (var t in buttons)
        {
            // Buttons are rebuilt on each open, so their done flags reflect the current stage.
            t.Init(onClick);
        }
        
        CloseButton.onClick.AddListener(()=>Close());
		Load();
        base.OnOpen();
    }

    public override void OnClose()
    {
        CloseButton.onClick.RemoveAllListeners();
        base.OnClose();
    }
}
