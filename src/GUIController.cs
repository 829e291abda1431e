/*
 * Shows this object only while the open menu's name is listed in menuName, and hides it when a
 * level finishes loading; Start subscribes to both managers' events and checks the menu that is
 * already open.
 */
using UnityEngine;

public class GUIController : MonoBehaviour {
	/// <summary>
	/// Compared exactly against the menu window's object name; if empty, every menu open hides the
	/// object.
	/// </summary>
	public string[] menuName;

	
	private void Start () 
	{
		MenuManager.Instance.MenuOpen += HandleMenuOpen;
		if(ParkingGame.Gameplay.GameManager.Instance)
		{
		ParkingGame.Gameplay.GameManager.Instance.LevelLoaded += HandleLevelLoaded;
		}

		StartCheck();

	}

	
	private void OnDestroy()
	{
		if(MenuManager.Instance != null)
		{
		    MenuManager.Instance.MenuOpen -= HandleMenuOpen;
		}

		if(ParkingGame.Gameplay.GameManager.Instance != null)
		{
		   ParkingGame.Gameplay.GameManager.Instance.LevelLoaded -= HandleLevelLoaded;
		}

	}
	private void HandleMenuOpen(MenuWindow obj)
	{
		

		for(int i = 0 ; i < menuName.Length ; i++)
		{
			
			if(obj.name == menuName[i])
			{
				gameObject.SetActive(true);
				return;
			}


		}
		
		gameObject.SetActive(false);

	}
	
	/// <summary>
	/// A finished level load always hides this object.
	/// </summary>
	private void HandleLevelLoaded()
	{
		gameObject.SetActive(false);
	}

	private void StartCheck()
	{

		// With no manager or no open menu, the active state is left unchanged.
		if(MenuManager.Instance == null || MenuManager.Instance.CurrentMenu == null)
			return;
      for(int i = 0 ; i < menuName.Length ; i++)
      {

            if(MenuManager.Instance.CurrentMenu.name == menuName[i])
            {
				gameObject.SetActive(true);
			    return;
		    }
		    

	   }
   
	   gameObject.SetActive(false);


	}
}
