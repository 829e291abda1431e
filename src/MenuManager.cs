/*
 * Shows one menu window at a time: Open deactivates the current window, activates the new one,
 * records it, and only then raises MenuOpen.
 */
using System;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public static MenuManager Instance { get; private set; }

	public event Action<MenuWindow> MenuOpen;

	public MenuWindow CurrentMenu { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	public void Open(MenuWindow menu)
	{
		if (CurrentMenu != null)
		{
			CurrentMenu.gameObject.SetActive(false);
		}
		menu.gameObject.SetActive(true);
		CurrentMenu = menu;
		MenuOpen?.Invoke(menu);
	}
}
