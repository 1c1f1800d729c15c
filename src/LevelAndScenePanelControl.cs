using UnityEngine;

public class LevelAndScenePanelControl : MonoBehaviour
{
	public static LevelAndScenePanelControl instance;

	// The hidden panel holding LevelSelect; its Start builds the list when first shown.
	public GameObject levelPanel;

	void Awake()
	{
		instance = this;
	}

	public void Show()
	{
		levelPanel.SetActive(true);
	}
}
