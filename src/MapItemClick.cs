/*
 * On each left click, casts a ray from the main camera through the mouse position and maps the
 * name of the hit object to a scene name. For a known play sign, it recentres the loading text,
 * hides the place chooser and map items, and asks StartUI's shared instance to load that scene.
 */
using UnityEngine;

public class MapItemClick : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	    RaycastHit hit;
		if (Input.GetMouseButtonDown (0))
		{
			if (Physics.Raycast(ray, out hit))
			{
				string levelToLoad = string.Empty;
				switch (hit.transform.name)
				{
					case "HousePlaySign":
						levelToLoad = "Game";
						break;
					case "SchoolPlaySign":
						levelToLoad = "Classroom";
						break;
					case "GardenPlaySign":
						levelToLoad = "Garden1";
						break;
					case "PlaygroundPlaySign":
						levelToLoad = "Playground";
						break;
					case "BeachPlaySign":
						levelToLoad = "Beach";
						break;
					case "FarmPlaySign":
						levelToLoad = "Farm";
						break;
					case "OutsidePlayButton":
						levelToLoad = "Outside";
						break;
				}
				
				// Any other hit object leaves the scene name empty, so the click does nothing.
				if (!string.IsNullOrEmpty (levelToLoad))
				{
					StartUI.Instance.LoadLevelText.rectTransform.localPosition = Vector3.zero;
					StartUI.Instance.PlaceChoosePanel.SetActive (false);
					StartUI.Instance.MapItems.SetActive (false);
					StartUI.Instance.LoadLevel (levelToLoad);
				}
			}
		}
	}

}
