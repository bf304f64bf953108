/*
 * The window for a customer's quest. Show opens it and, only if it actually opened, calls Init
 * with the customer. Init runs InitTask, which fills the task rows and builds the needs list, and
 * shows the quest timer when there is time left. Init also shows the customer's model. A recipe
 * drag that ends away from where it began pays the needs. On payment, the quest is completed and
 * the window closes. Each model is built once and cached in allMobs, then reused by name match.
 * StartAnim restarts a single coroutine that cycles the model between "Hello" and "Wait".
 */
using UnityEngine.UI;
using UnityEngine;
using Mimenia.SDK.GUI;

using System.Collections;
using System.Collections.Generic;

using Mimenia.SDK.Tools;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK;


public class UIShopInTouristZoneInterface : WindowBase {

	[SerializeField] private Text timeText;
	[SerializeField] private GroupLayoutPool taskItems;

	[SerializeField] private Image mobImage;
	[SerializeField] private GameObject myPrefab;
	[SerializeField] private Animator arrowAnimator;

	private EntityCustomer entityCustomer;

	/// <summary>
	/// Filled by InitTask and paid in full by OnRecieptEnter.
	/// </summary>
	private List<Item> needs;

	private Vector2 startPosition;
	/// <summary>
	/// Seconds between random greeting or idle animation switches.
	/// </summary>
	public float animDelay = 8f; 

	/// <summary>
	/// Holds the animator child of each model built so far. Models are hidden through their parents
	/// rather than destroyed.
	/// </summary>
	private List<GameObject> allMobs = new List<GameObject>();


	protected override void Awake() {
		base.Awake();
	}

	void CancelQuest() {
		// The window closes only if TryRejectQuest succeeds.
		if (entityCustomer.TryRejectQuest()) {
			Close();
		}
	}

	void WaitQuest() {
		Close();
	}

	public override void OnOpen() {
		UIEventManager.onReciepeDragStart += ReciepeDragStart;
		UIEventManager.onReciepeDragEnd += ReciepeDragEnd;
	}

	void ReciepeDragStart(int itemId) {
		startPosition = Input.mousePosition;
	}

	void ReciepeDragEnd() {
		// Any movement counts, so a drag that ends even one pixel from its start triggers payment.
		if (Vector2.Distance(startPosition, (Vector2)Input.mousePosition) > 0) {
			OnRecieptEnter();
		}
	}

	void OnRecieptEnter() {
		Payment.Pay(needs, StatisticTag.FINISHQUEST, CompleteQuest, gameObject: entityCustomer.ViewGameObject);
	}

	void CompleteQuest() {
		if (entityCustomer.TryCompleteQuest()) {
			Close();
		}
	}

	public override void OnClose() {
		UIEventManager.onReciepeDragStart -= ReciepeDragStart;
		UIEventManager.onReciepeDragEnd -= ReciepeDragEnd; 
        HideMobsPrefabs();
		StopAllCoroutines();
	}

	public static void Show(EntityCustomer entity) {
		var window = GUIManager.Instance.GetWindow<UIShopInTouristZoneInterface>();
		window.Open();
		if (window.IsOpened)
			window.Init(entity);
	}

	/// <summary>
	/// The loop runs at once when the coroutine starts, before its first yield. So needs is already
	/// filled even if StartAnim stops all coroutines later in the same Init.
	/// </summary>
	IEnumerator InitTask(IList<QuestTask> tasks) {
		int i = 0;
		needs = new List<Item>();
		foreach (var task in tasks) {
			// Rows are fetched by index from the pool, so each task gets its own row.
			var taskItem = taskItems.getElement(i, true, true).GetComponent<DragItemPrefab>();
			taskItem.Init(task.itemID, Player.Current.Items.ItemCount(task.itemID), task.itemCount);
			needs.Add(new Item(task.itemID, task.itemCount));
			i++;
		}
		yield return new WaitForSeconds(0.05f);
	}

    void HideMobsPrefabs() {
        foreach (GameObject prefab in allMobs) {
            prefab.transform.parent.gameObject.SetActive(false);
        }
    }

    void ShowMobsPrefab(GameObject prefab) {
        HideMobsPrefabs();
        foreach (GameObject enemy in allMobs) {
            // A cached model matches when the prefab's name contains the cached animator object's
            // name. The first match is shown and restarted.
            if (prefab.name.Contains(enemy.name)) {
                enemy.transform.parent.gameObject.SetActive(true);
				StartAnim(enemy.GetComponent<Animator>());
                return;
            }
        }
        // Reached only when no cached model matches, so each distinct model is instantiated once.
        SetMobsPrefab(prefab);
    }

    void SetMobsPrefab(GameObject prefab) {
        GameObject mobPrefab = Instantiate(prefab) as GameObject;
        mobPrefab.GetComponent<Billboard>().enabled = false;
        mobPrefab.GetComponent<UnitAppearance>().enabled = false;
        SpriteRenderer[] allSpriteRenderers = mobPrefab.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer renderer in allSpriteRenderers) {
            // Layer 5 is Unity's built-in UI layer, so the sprites draw in the UI view.
            renderer.gameObject.layer = 5;
        }
        GameObject mob = mobPrefab.GetComponentInChildren<Animator>().gameObject;
        allMobs.Add(mob);
        mobPrefab.transform.SetParent(myPrefab.transform);
        mobPrefab.transform.localPosition = new Vector3(0, 0, 0);
        // This scale cancels out the animator child's own scale: for example, a child at 2 gives
        // the root 0.5.
        mobPrefab.transform.localScale = Vector3.one * (1.0f / mob.transform.localScale.x);
		mobPrefab.transform.rotation = Quaternion.identity;
		StartAnim(mob.GetComponent<Animator>());
    }

	void StartAnim(Animator anim) {
		anim.CrossFade("Hello", 0);
		arrowAnimator.CrossFade("Start", 0);
		// This stops every coroutine on the window, so only one UpdateAnimation loop ever drives
		// the current model.
		StopAllCoroutines();
		StartCoroutine(UpdateAnimation(anim));
	}

	IEnumerator UpdateAnimation(Animator myAnimator) {
		while (true) {
			yield return new WaitForSeconds(animDelay);
			// The integer Random.Range(0, 2) returns 0 or 1, so each state has an even chance.
			var nextState = Random.Range(0, 2) == 0 ? "Hello" : "Wait";
			myAnimator.CrossFade(nextState, 0);
			arrowAnimator.CrossFade("Start", 0);

		}
	}

	
	void Init(EntityCustomer entity) {
		entityCustomer = entity;
		// Stopping coroutines first ends the animation loop of a previously shown customer.
		StopAllCoroutines();
		StartCoroutine(InitTask(entityCustomer.Quest.tasks));
		if (entityCustomer.Quest.time > 0) {
			timeText.text = Clocks.SecToTime(entityCustomer.Quest.time);
			timeText.gameObject.SetActive(true);
		} else
			timeText.gameObject.SetActive(false);
        ShowMobsPrefab(entity.EntityData.prefab);	
    }
}
