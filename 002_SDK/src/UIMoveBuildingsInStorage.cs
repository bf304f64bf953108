/*
 * Confirmation window that moves a tapped building into the player's storage. Show and Open pass
 * the entity to Init, which opens the window and binds the yes and no buttons to closures for that
 * entity. Either choice resets the main interface's selected object and closes the window, and
 * OnClose unbinds the buttons so the next Init starts clean.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.Fences;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Road;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;

public class UIMoveBuildingsInStorage : WindowBase
{
    [SerializeField]
    protected Button okButton;

    [SerializeField]
    protected Button noButton;

    [SerializeField]
    protected Image houseIcon;

    public static void Show(EntityBase entity)
    {
        GUIManager.Instance.GetWindow<UIMoveBuildingsInStorage>().Init(entity);
    }

    /// <summary>
    /// A tap on the building opens the window for it.
    /// </summary>
    public override bool Open(EntityBase _entity)
    {
        Init(_entity);
        // Reports whether the Open call inside Init left the window open.
        return IsOpened;
    }

    public virtual void Init(EntityBase entity)
    {
        Open();

        // Captures entity so the OK click acts on the building this window was opened for.
        this.okButton.onClick.AddListener(() =>
        {
            OkButtonClick(entity);
        });

        this.noButton.onClick.AddListener(Cancel);
    }

    private void Cancel()
    {
        UIMainInterface.MainInterface.StartCoroutine(UIMainInterface.MainInterface.ResetObject(false));
        Close();
    }
    
    public virtual void OkButtonClick(EntityBase entity)
    {
        UIMainInterface.MainInterface.StartCoroutine(UIMainInterface.MainInterface.ResetObject(false));
        Player.Current.Entities.AddEntityInStorage(entity);       
        Close();
    }

    /// <summary>
    /// Removing every listener here also drops the ones added in Init.
    /// </summary>
    public override void OnClose()
    {
        this.noButton.onClick.RemoveAllListeners();
        this.okButton.onClick.RemoveAllListeners();
        base.OnClose();
    }
}
