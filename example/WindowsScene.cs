using System.Collections.Generic;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The main interface, the floating notice and the windows of the GUI: the gift and timer dialogs, the Facebook
    /// quest, the roulette and the small windows, with the list templates their prefabs hold.
    /// </summary>
    static void BuildWindows(GameObject _gui)
    {
        var main = Add("UIMainInterface", _gui).AddComponent<UIMainInterface>();
        GameObject offer = main.SpecialOfferButton.gameObject;
        Object.DestroyImmediate(main.SpecialOfferButton);
        main.SpecialOfferButton = offer.AddComponent<EnhancedButton>();
        Child(main, "offerTimeText").transform.SetParent(offer.transform);
        Add("SoaringText", _gui).AddComponent<SoaringText>();

        AddWindow<UIGemsGift>(_gui);
        AddWindow<UITimer>(_gui);
        ItemList(AddWindow<UIRepairShip>(_gui), "itemList", Template<ItemPrefab>());
        Set(AddWindow<UIExtendStorageInterface>(_gui), "price", new Item(2, 10));

        // Awake with the scene, as its quest stage loads with the player; hidden once the scene has woken.
        var friendly = Add("UISuperFriendly", _gui).AddComponent<UISuperFriendly>();
        var buttons = new List<UISuperFriendlyButton>();
        for (int step = 1; step <= 3; step++)
        {
            var button = Add("step" + step, friendly.gameObject).AddComponent<UISuperFriendlyButton>();
            button.FBType = step;
            buttons.Add(button);
        }
        friendly.buttons = buttons.ToArray();

        BuildRoulette(AddWindow<UIRoulette>(_gui));

        AddWindow<UIGiftInterface>(_gui);
        AddWindow<UIHotelInterface>(_gui);
        AddWindow<UIUpgradeHotelInterface>(_gui);
        AddWindow<UIUpgradeTouristShopInterface>(_gui);
        Add("TouristLine", AddWindow<UITouristInShopInterface>(_gui).gameObject).AddComponent<TouristLine>();
        AddWindow<SampleWindow>(_gui);
        var order = Add("UIPortOrderItem", _gui).AddComponent<UIPortOrderItem>();
        Set(order, "topAlphaTweener", Tweened<TweenAlpha>(Child(order, "top")));
        Set(order, "checkMarkScaleTweener", Tweened<TweenScale>(Add("checkMark", order.gameObject)));
    }

    /// <summary>
    /// A tweener on the object, at rest.
    /// </summary>
    static T Tweened<T>(GameObject _obj) where T : UITweener
    {
        var tween = _obj.AddComponent<T>();
        tween.enabled = false;
        return tween;
    }

    /// <summary>
    /// The wheel: its lights' template on the rim, the hinge whose motor spins it, eight prize sectors around it whose
    /// icons stay upright, and the pin at the top that the sectors' pegs pass.
    /// </summary>
    static void BuildRoulette(UIRoulette _window)
    {
        Set(_window, "colors", new[] { Color.white, Color.green, Color.white, Color.black });
        Object.DestroyImmediate(_window.roll.gameObject);
        _window.roll = _window.rollerCircle.transform;
        _window.rollerCircle.angularDrag = 1f;
        _window.roll.gameObject.AddComponent<HingeJoint2D>().motor = new JointMotor2D { motorSpeed = 720f };
        _window.pointImage.rectTransform.anchoredPosition = new Vector2(0, 120);

        var detector = (RectTransform)_window.transform.Find("detector");
        detector.anchoredPosition = new Vector2(0, 100);
        detector.gameObject.AddComponent<CircleCollider2D>().radius = 5f;
        for (int i = 0; i < 8; i++)
        {
            var sector = Add("sector" + i, _window.roll.gameObject);
            sector.AddComponent<Image>();
            sector.transform.localPosition = new Vector3(Mathf.Sin(Mathf.PI / 4 * i) * 100, Mathf.Cos(Mathf.PI / 4 * i) * 100, 0);
            sector.AddComponent<CircleCollider2D>().radius = 10f;
            var prize = sector.AddComponent<UIRouletteSector>();
            prize.myItem = new Item(i % 2 == 0 ? 1 : 2, 10 * (i + 1));
            prize.icon.gameObject.AddComponent<LookDown>();
        }
    }

    /// <summary>
    /// A hidden list element of type T (its parts filled as a prefab's), for a GUIList to copy.
    /// </summary>
    static T Template<T>() where T : GUIItem
    {
        var template = new GameObject(typeof(T).Name);
        template.SetActive(false);
        return template.AddComponent<T>();
    }

    /// <summary>
    /// The window's GUIList field, on a child named after it, copying the template (kept under the list).
    /// </summary>
    static void ItemList(Component _window, string _field, GUIItem _template)
    {
        var list = Add(_field, _window.gameObject).AddComponent<GUIList>();
        _template.transform.SetParent(list.transform);
        Set(list, "template", _template);
        Set(_window, _field, list);
    }
}
