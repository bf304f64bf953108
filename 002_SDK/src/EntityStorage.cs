/*
 * Keeps the storage entity's sprite in step with the player's storage level. Init creates the view
 * object and subscribes to two static events, and Destroy removes both handlers. When the player
 * finishes loading, the sprite becomes the one with the highest level that does not exceed the
 * current storage level. On an upgrade event, the sprite whose level equals the new level is
 * applied.
 */
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;

/// <summary>
/// Entity store.
/// </summary>
public class EntityStorage : EntityBase
{

    /// <summary>
    /// Init empty tools
    /// </summary>
    protected override void Init()
    {
        base.Init();
        ViewObjectCreate();
        PlayerItems.OnStorageUpgraded += OnStorageUpgraded;
        Player.OnAfterLoaded += Player_OnAfterLoaded;    
    }

    /// <summary>
    /// lev starts at -1 so any non-negative level can win. Because only a strictly higher level
    /// replaces it, the list order does not matter. For example, sprite levels 2, 0, 1 with storage
    /// level 1 end on level 1. If no renderer is found, lev stays unchanged and nothing is set.
    /// </summary>
    private void Player_OnAfterLoaded(Player arg1, bool arg2) {
        int lev = -1;
        if (ViewGameObject == null)
            return;
        var store = ViewGameObject.GetComponentInChildren<Store>();
        foreach (var v in store.StorageUpgradeSprites) {
            if (v.Level > lev && v.Level <= Player.Current.Items.StorageLevel)
            {
                var renderer = ViewGameObject.GetComponentInChildren<UnityEngine.SpriteRenderer>();
                if (renderer != null)
                {
                    renderer.sprite = v.StorageSprite;
                    lev = v.Level;
                }
            }
        }
    }

    /// <summary>
    /// Only an exact level match is applied, and the search stops at the first match. If no sprite
    /// has this level, the current sprite stays as it is.
    /// </summary>
    private void OnStorageUpgraded(Player player, int level)
    {
        var store = ViewGameObject.GetComponentInChildren<Store>();
        foreach(var v in store.StorageUpgradeSprites)
        {
            if(v.Level == level)
            {
                var renderer = ViewGameObject.GetComponentInChildren<UnityEngine.SpriteRenderer>();
                if(renderer!=null)
                {
                    renderer.sprite = v.StorageSprite;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Destroy the specified _isClearing and _removeViewObject.
    /// </summary>
    /// <param name="_isClearing">If set to <c>true</c> is clearing.</param>
    /// <param name="_removeViewObject">If set to <c>true</c> remove view object.</param>
    public override void Destroy(bool _isClearing = false, bool _removeViewObject = true)
    {
        base.Destroy(_isClearing, _removeViewObject);
        // The handlers are detached so the static events stop calling into this entity after it is
        // destroyed.
        PlayerItems.OnStorageUpgraded -= OnStorageUpgraded;
        Player.OnAfterLoaded -= Player_OnAfterLoaded;
    }
}
