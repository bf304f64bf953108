using UnityEngine;
using System.Collections.Generic;
using System;
using Mimenia.SDK.Items;

/// <summary>
/// Информация о разблокировке территории и ее цене
/// </summary>
public class AreaInfoByOrder : AreaInfoController
{
    /// <summary>
    /// Текущее информация о разблокировке
    /// </summary>
    public UnlockInfo CurrentInfo
    {
        get
        {
            // Index is the count of areas unlocked beyond the default ones, so the first paid
            // unlock reads entry 0; GetClamped keeps it within OrderedInfo once unlocks run past
            // the table.
            return OrderedInfo.GetClamped(AreaManager.instance.AreasUnlocked.Count - AreaManager.instance.UnlockedByDefaultCount);
        }
    }

    /// <summary>
    /// Информация о разблокировке территорий
    /// </summary>
    [Serializable]
    public class UnlockInfo
    {
        /// <summary>
        /// Требуемый уровень игрока
        /// </summary>
        public int Level;
        public int Population;

        /// <summary>
        /// Стоимость разблокировки
        /// </summary>
        public List<Item> Price = new List<Item>();
        /// <summary>
        /// Награда за разблокировку
        /// </summary>
        public List<Item> Rewards = new List<Item>();
    }

    [HideInPlay]
    public int AreasUnlocked;

    public StringLocale PopulationNeedTag = "population_need";
    /// <summary>
    /// Тег для отображения ошибки низкого уровня
    /// </summary>
    public StringLocale LevelNeededTag = "Level_needed";

    /// <summary>
    /// Информация о разблокировке территорий
    /// </summary>
    public UnlockInfo[] OrderedInfo = new UnlockInfo[1];


    public override string GetAreaUnlockable(Area _area)
    {
        if (CurrentInfo == null)
            return null;

        // A positive level or population set on the area itself overrides the ordered table; zero
        // or less falls back to the current entry.
        int level = _area.Level > 0 ? _area.Level : CurrentInfo.Level;
        if (Mimenia.SDK.Player.Current.level < level)
            return Language.Get(LevelNeededTag.Tag, level.ToString());

        int population = _area.Population > 0 ? _area.Population : CurrentInfo.Population;
        // Short on population opens the shop on decorations as a side effect, besides returning
        // the error text.
        if (Mimenia.SDK.Player.Current.Population.Value < population)
        {
            ShopWindow.instance.Open();
            ShopWindow.instance.changeCategory(Mimenia.SDK.Entities.EntityCategory.Decorations);
            return Language.Get(PopulationNeedTag.Tag, population.ToString());
        }
        // Null means the area can be unlocked.
        return null;
    }

    public override List<Item> GetAreaPrice(Area _area, List<Item> _customPrice)
    {

        if (CurrentInfo == null)
            return new List<Item>();

        // A non-empty custom price wins over the table; an empty list means no override.
        return _customPrice.Count > 0 ? _customPrice : CurrentInfo.Price;
    }

    public override List<Item> GetAreaReward(Area _area, List<Item> _customReward)
    {

        if (CurrentInfo == null)
            return new List<Item>();

        // Same rule as the price: a non-empty custom reward replaces the table reward.
        return _customReward.Count > 0 ? _customReward : CurrentInfo.Rewards;
    }
}
