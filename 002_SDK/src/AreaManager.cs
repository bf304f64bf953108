using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

/// <summary>
/// The town's areas (its children): the unlocked ones, the first UnlockedByDefaultCount of them
/// from the start; the others are kept in the player's save.
/// </summary>
public class AreaManager : MonoBehaviour
{
    public static AreaManager instance;
    public List<Area> AreasUnlocked;
    public int UnlockedByDefaultCount;

    /// <summary>
    /// The unlock rules.
    /// </summary>
    public AreaInfoController Info;

    void Awake()
    {
        instance = this;
        PlayerData.SerializationSubscribe<JsonArray>("areas", Save, Load);
    }

    /// <summary>
    /// Unlocks the area when the rules allow (else shows why): pays its price, then gives its
    /// reward.
    /// </summary>
    public void Unlock(Area _area)
    {
        if (AreasUnlocked.Contains(_area))
            return;
        string reason = Info.GetAreaUnlockable(_area);
        if (reason != null)
        {
            SoaringText.instance.Init(reason);
            return;
        }
        Payment.Pay(Info.GetAreaPrice(_area, _area.Price), StatisticTag.BUILD, () =>
        {
            Player.Current.Items.AddItems(Info.GetAreaReward(_area, _area.Rewards), _area.gameObject, StatisticTag.BUILD, ProcessMethod.NoCheck);
            AreasUnlocked.Add(_area);
        }, null, _area.gameObject);
    }

    JsonArray Save(Player _player)
    {
        JsonArray names = new JsonArray();
        for (int i = UnlockedByDefaultCount; i < AreasUnlocked.Count; i++)
            names.Add(AreasUnlocked[i].name);
        return names;
    }

    void Load(Player _player, JsonArray _names)
    {
        AreasUnlocked.RemoveRange(UnlockedByDefaultCount, AreasUnlocked.Count - UnlockedByDefaultCount);
        if (_names == null)
            return;
        foreach (string name in _names)
            AreasUnlocked.Add(transform.Find(name).GetComponent<Area>());
    }
}
