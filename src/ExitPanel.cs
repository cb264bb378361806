/*
 * Shows or hides Panel by switching its CanvasGroup alpha, interactability and raycast blocking.
 * Escape shows it, and ExitApp quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitPanel : MonoBehaviour
{
	public Transform Panel;
	private CanvasGroup _panelCanvas;
	
	public void ExitApp()
	{
		Application.Quit();
	}
	public void QuitPanel()
	{
		// The CanvasGroup is looked up on each call, so Panel must carry one.
		_panelCanvas = Panel.GetComponent<CanvasGroup>();
		_panelCanvas.alpha = 0;
		_panelCanvas.interactable = false;
		_panelCanvas.blocksRaycasts = false;
		
	}
	public void PanelIn()
	{
		_panelCanvas = Panel.GetComponent<CanvasGroup>();
		_panelCanvas.alpha = 1;
		_panelCanvas.interactable = true;
		_panelCanvas.blocksRaycasts = true;
		
	}
	
	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) PanelIn();
	}
}
