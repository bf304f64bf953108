/*
 * Example WindowBase subclass: after the base Awake, it wires the close button to Close and
 * another button to a log message; its open and close hooks do nothing.
 */
using Mimenia.SDK.GUI;

using UnityEngine;
using UnityEngine.UI;

public class SampleWindow : WindowBase
{
	[SerializeField]
	private Button closeButton;
	[SerializeField]
	private Button someButton;

	protected override void Awake()
	{
		base.Awake();
		this.closeButton.onClick.AddListener(Close);
		this.someButton.onClick.AddListener(ButtonClick);
	}

	private void ButtonClick()
	{
		Debug.Log("Button click!");
	}

	public override void OnOpen()
	{

	}

	public override void OnClose()
	{

	}
}
