/*
 * Window that lists the items needed to upgrade the tourist boat. Set opens it, stores the needs
 * and an upgrade callback, fills the optional level labels and builds one list row per needed
 * item. The upgrade button runs the callback and closes the window, and closing empties the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Plugins;


/// <summary>
/// Класс обработки интерфейса улучшения лодки туристов
/// </summary>
public class UIUpgradeTouristBoatInterface : WindowBase
{
    [SerializeField]
    private Button closeButton;

    [SerializeField]
    private Button upgradeButton;

    [SerializeField]
    private GUIList needsPrefab;

    [SerializeField]
    private Text currentLevel;

    [SerializeField]
    private Text nextLevel;

    private IList<Item> needs;
    private Action onUpgrade;

    private void CloseWindow()
    {
        Close();
    }

    private void Upgrade()
    {
        Close();
    }

    protected void Init()
    {
        // Each row gets this method as its callback, so whenever a row calls it the whole list is
        // refilled from the stored needs.
        int i = 0;
        foreach (var need in this.needs)
        {
            (this.needsPrefab.getElement(i, true) as BuyItemPrefab).Init(need, Init, StatisticTag.REPAIR, Steamship.instance.gameObject);
            i++;
        }
    }

    public void Set(IList<Item> needs, Action onUpgrade, int currentLevelBoat = -1)
    {
        Open();
        this.needs = needs;
        this.onUpgrade = onUpgrade;
        // The labels show only for a real level: Show passes the default -1, so both stay hidden,
        // while a level of 3 would read 3 now and 4 next.
        this.currentLevel.enabled = currentLevelBoat > -1;
        this.nextLevel.enabled = currentLevelBoat > -1;

        if (currentLevelBoat > -1)
        {
            currentLevel.text = string.Format(Language.Get("current_boat_capacity"), currentLevelBoat);
            nextLevel.text = string.Format(Language.Get("upgrade_boat_to"), currentLevelBoat + 1);
        }

        Init();
    }

    protected override void Awake()
    {
        closeButton.onClick.AddListener(this.CloseWindow);

        upgradeButton.onClick.AddListener(() =>
        {
            // A null callback is skipped, and the window closes either way.
            if (this.onUpgrade != null)
                this.onUpgrade();
            this.Upgrade();
        });

        base.Awake();
    }

    public override void OnClose()
    {
        needsPrefab.Clear(0);
    }

    public static void Show(IList<Item> items, Action onUpgrade)
    {
        GUIManager.Instance.GetWindow<UIUpgradeTouristBoatInterface>().Set(items, onUpgrade);
    }
}
