using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-game bar: the inventory buttons, the notebook, task and hint buttons and the map
/// button. Changes to the inventory are queued as UI operations and run one after another;
/// GuiFinished is raised when the queue runs empty and when the notebook closes.
/// </summary>
public class GameUI : MonoBehaviour
{
	public event GUIFinshedEventHandler GuiFinished;

	public UIItem[] ItemButtons = new UIItem[0];
	public float[] targetPositions = new float[0];
	public int ItemsCount = 6;
	public float ItemSpacing = 100f;
	public float ScrollSpeed = 10f;
	public int StartItem;
	public ObserverCollider Selected;
	public ObserverCollider NotebookBtn;
	public ObserverCollider TaskButton;
	public ObserverCollider HintButton;
	public ObserverCollider MapButton;
	public GameUIState UIState = GameUIState.Hidden;
	public bool UIEnabled = true;
	public MapUI Map;

	private AdventureManager manager;
	private Queue<IUIBaseOperation> operations = new Queue<IUIBaseOperation>();
	private IUIBaseOperation current;
	private bool buttonsAttached;
	private NotesUI notes;

	public int FirstVisible
	{
		get { return StartItem; }
	}

	public int LastVisible
	{
		get { return StartItem + ItemsCount - 1; }
	}

	/// <summary>
	/// Shows the items the hero carries, without effects, from StartItem on.
	/// </summary>
	public void Initialize(AdventureManager manager)
	{
		this.manager = manager;
		foreach (UIItem button in ItemButtons)
		{
			Destroy(button.gameObject);
		}
		ItemButtons = new UIItem[0];
		operations.Clear();
		current = null;
		foreach (AdventureItem item in manager.CarriedItems)
		{
			CreateButton(item).SetLocalScale(Vector3.one);
		}
		StartItem = Mathf.Clamp(manager.UIStart, 0, Mathf.Max(0, ItemButtons.Length - ItemsCount));
		UIState = manager.UIWasVisible ? GameUIState.Visible : GameUIState.Hidden;
		ForceUpdate();
		if (!buttonsAttached)
		{
			buttonsAttached = true;
			MapButton.TouchDown += MapButton_TouchDown;
			NotebookBtn.TouchDown += NotebookBtn_TouchDown;
			HintButton.TouchDown += HintButton_TouchDown;
		}
		if (Map != null)
		{
			Map.Initialize(manager.CurrentScene);
		}
	}

	/// <summary>
	/// The map button opens the scene's map, and closes it again while it is open.
	/// </summary>
	private void MapButton_TouchDown(ObserverTouch touch)
	{
		if (Map != null)
		{
			Map.ToggleMap();
		}
	}

	/// <summary>
	/// The notebook button opens the notebook, made from its prefab the first time, and closes it.
	/// </summary>
	private void NotebookBtn_TouchDown(ObserverTouch touch)
	{
		if (notes == null)
		{
			notes = manager.CreateNotes().GetComponent<NotesUI>();
		}
		if (notes.State == NotesState.Opened)
		{
			if (notes.Close() && GuiFinished != null)
			{
				GuiFinished(this);
			}
		}
		else
		{
			notes.Open(manager.CurrentScene);
		}
	}

	/// <summary>
	/// The hint button shows the markers of the usable items, and hides them again.
	/// </summary>
	private void HintButton_TouchDown(ObserverTouch touch)
	{
		if (manager.CurrentScene.HintUIScript != null)
		{
			manager.CurrentScene.HintUIScript.ToggleHighlight();
		}
	}

	private UIItem CreateButton(AdventureItem item)
	{
		GameObject go = new GameObject(item.Item.ToString());
		go.transform.parent = transform;
		UIItem button = go.AddComponent<UIItem>();
		button.AdventureItem = (int)item.Item;
		button.SetLocalScale(Vector3.zero);
		go.layer = NotebookBtn.gameObject.layer;
		go.AddComponent<BoxCollider>().size = new Vector3(ItemSpacing * 0.9f, ItemSpacing * 0.9f, 1f);
		ObserverCollider collider = go.AddComponent<ObserverCollider>();
		collider.UserData = button;
		collider.TouchDown += ItemButton_TouchDown;
		System.Array.Resize(ref ItemButtons, ItemButtons.Length + 1);
		ItemButtons[ItemButtons.Length - 1] = button;
		ScrollToItem(StartItem);
		return button;
	}

	/// <summary>
	/// A touch selects an inventory item, or drops the selection again; a touch on another item
	/// while one is selected uses the two items with each other.
	/// </summary>
	private void ItemButton_TouchDown(ObserverTouch touch)
	{
		if (Selected != null && Selected != touch.TouchCollider)
		{
			AdventureItemType item = (AdventureItemType)(Selected.UserData as UIItem).AdventureItem;
			DeselectUI();
			manager.InventoryUseWith(item, (AdventureItemType)(touch.TouchCollider.UserData as UIItem).AdventureItem);
			return;
		}
		Selected = Selected == touch.TouchCollider ? null : touch.TouchCollider;
	}

	private UIItem FindButton(AdventureItem item)
	{
		foreach (UIItem button in ItemButtons)
		{
			if (button.AdventureItem == (int)item.Item)
			{
				return button;
			}
		}
		return null;
	}

	public void AddItem(AdventureItem item, UIOperationOptions options)
	{
		UIItem button = FindButton(item);
		if (button == null)
		{
			button = CreateButton(item);
		}
		Queue(options, new UIMakeSureIsVisibleOperation(button), new UIAddItemOperation(button));
	}

	public void RemoveItem(AdventureItem item, UIOperationOptions options)
	{
		UIItem button = FindButton(item);
		if (button != null)
		{
			Queue(options, new UIMakeSureIsVisibleOperation(button), new UIRemoveItemOperation(button));
		}
	}

	/// <summary>
	/// An item the bar does not show yet, such as one just taken, gets its button here, as the
	/// manager has put it among the carried items.
	/// </summary>
	public void UpdateItem(AdventureItem item, UIOperationOptions options)
	{
		UIItem button = FindButton(item);
		if (button == null)
		{
			button = CreateButton(item);
		}
		Queue(options, new UIMakeSureIsVisibleOperation(button), new UIUpdateItemOperation(button));
	}

	/// <summary>
	/// FullGUI opens the bar for the change and closes it after; UseGUIWhenOpened and
	/// CloseWhenOpened show the change only on a bar that is open, the latter then closing it;
	/// NoGUI makes the change without showing it.
	/// </summary>
	private void Queue(UIOperationOptions options, IUIBaseOperation show, IUIBaseOperation change)
	{
		bool open = UIState == GameUIState.Visible || UIState == GameUIState.Showing;
		if (options == UIOperationOptions.FullGUI && !open)
		{
			operations.Enqueue(new UIOpenOperation());
		}
		if (options == UIOperationOptions.FullGUI || open)
		{
			operations.Enqueue(show);
		}
		operations.Enqueue(change);
		if ((options == UIOperationOptions.FullGUI && !open) || (options == UIOperationOptions.CloseWhenOpened && open))
		{
			operations.Enqueue(new UICloseOperation());
		}
	}

	public void RemoveItemNow(UIItem item)
	{
		List<UIItem> buttons = new List<UIItem>(ItemButtons);
		buttons.Remove(item);
		ItemButtons = buttons.ToArray();
		if (Selected != null && Selected.UserData == item)
		{
			Selected = null;
		}
		Destroy(item.gameObject);
		ScrollToItem(Mathf.Clamp(StartItem, 0, Mathf.Max(0, ItemButtons.Length - ItemsCount)));
	}

	/// <summary>
	/// Names the button after the item and its state, which is what picks its picture.
	/// </summary>
	public void UpdateButtonGfx(AdventureItem item)
	{
		UIItem button = FindButton(item);
		if (button != null)
		{
			button.gameObject.name = item.Item + " " + item.CurrentState;
		}
	}

	public void ScrollToItem(int index)
	{
		StartItem = index;
		targetPositions = new float[ItemButtons.Length];
		for (int i = 0; i < ItemButtons.Length; i++)
		{
			targetPositions[i] = (i - index) * ItemSpacing;
		}
	}

	public void ForceUpdate()
	{
		ScrollToItem(StartItem);
		for (int i = 0; i < ItemButtons.Length; i++)
		{
			ItemButtons[i].transform.localPosition = new Vector3(targetPositions[i], 0f, 0f);
		}
	}

	public void DeselectUI()
	{
		Selected = null;
	}

	public void SetMapAvailable(bool available)
	{
		if (MapButton != null)
		{
			MapButton.enabled = available;
		}
	}

	public void ShowMapaGUI()
	{
		UIEnabled = false;
	}

	public void OnMapClosed()
	{
		UIEnabled = true;
	}

	/// <summary>
	/// Shows the bar again after hint mode; the hint button stayed so hint mode can be left.
	/// </summary>
	public void ShowUINoHint()
	{
		SetBarActive(true);
	}

	/// <summary>
	/// Hides the bar for hint mode, all but the hint button.
	/// </summary>
	public void HideUINoHint()
	{
		SetBarActive(false);
	}

	private void SetBarActive(bool active)
	{
		foreach (ObserverCollider button in new ObserverCollider[] { NotebookBtn, TaskButton, MapButton })
		{
			button.gameObject.SetActiveRecursively(active);
		}
		foreach (UIItem button in ItemButtons)
		{
			button.gameObject.SetActiveRecursively(active);
		}
	}

	public void BounceHintUI()
	{
		Bounce(HintButton);
	}

	public void BounceTaskUIFirst()
	{
		Bounce(TaskButton);
	}

	private void Bounce(ObserverCollider button)
	{
		if (button != null)
		{
			UIEffect effect = button.GetComponent<UIEffect>();
			if (effect == null)
			{
				effect = button.gameObject.AddComponent<UIEffect>();
			}
			button.transform.localScale = Vector3.one * 1.5f;
			effect.Play(UIEffectType.ItemUnzoom, Vector3.one);
		}
	}

	void Update()
	{
		if (UIState == GameUIState.Showing)
		{
			UIState = GameUIState.Visible;
		}
		else if (UIState == GameUIState.Hiding)
		{
			UIState = GameUIState.Hidden;
		}
		for (int i = 0; i < ItemButtons.Length && i < targetPositions.Length; i++)
		{
			Vector3 position = ItemButtons[i].transform.localPosition;
			position.x = Mathf.Lerp(position.x, targetPositions[i], Mathf.Clamp01(ScrollSpeed * Time.deltaTime));
			ItemButtons[i].transform.localPosition = position;
		}
		if (current == null && operations.Count > 0)
		{
			current = operations.Dequeue();
			current.Start();
		}
		if (current != null && !current.Update())
		{
			current = null;
			if (operations.Count == 0 && GuiFinished != null)
			{
				GuiFinished(this);
			}
		}
	}
}
