using UnityEngine;
using Mimenia.SDK;

/// <summary>
/// Reacts to a new data version: when the current player's save was made with another version than
/// the game's, OnVersionChanged runs on its load; the game's version is then saved.
/// </summary>
public abstract class VCReactor : MonoBehaviour
{
    const string VersionKey = "dataVersion";

    static VCReactor()
    {
        Player.OnAfterLoaded += (_player, _first) =>
        {
            if (_player.IsCurrent())
                PlayerPrefs.SetString(VersionKey, CurrentBundle.version);
        };
    }

    void Awake()
    {
        Player.OnLoaded += OnPlayerLoaded;
    }

    void OnDestroy()
    {
        Player.OnLoaded -= OnPlayerLoaded;
    }

    void OnPlayerLoaded(Player _player, bool _first)
    {
        if (this && _player.IsCurrent() && PlayerPrefs.HasKey(VersionKey) && PlayerPrefs.GetString(VersionKey) != CurrentBundle.version)
            OnVersionChanged(_player);
    }

    protected abstract void OnVersionChanged(Player _player);
}
