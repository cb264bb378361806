/*
 * Runs a sorting level where four Jack items go to Basket2 via Hit2 and eight Mango items go to
 * Basket1 via Hit1. Each drop handler checks its hit, then either parks a collected item at (-999,
 * -999) and bumps its count, or snaps a missed item back to its saved position. The level ends
 * only when both counts reach their totals.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;


public class Level12 : MonoBehaviour
{	
	public Transform[] Jack;
	public Transform[] Mango;
	public Vector3[] jackPos;
	public Vector3[] mangoPos;
	public Transform Basket1;
	public Transform Basket2;
	public Transform Hit1;
	public Transform Hit2;
	
	public Sprite[] mangos;
	public Sprite[] jacks;
	
	public int mcount;
	public int jcount;

	public void Start()
	{
		for (int i = 0; i < 4; i++) {
			jackPos[i] = Jack[i].transform.position;
		}
		for (int i = 0; i < 8; i++) {
			mangoPos[i] = Mango[i].transform.position;
		}
	}
	
	public void addJack(int jno)
	{
		int hit = engine.checkHit(Jack[jno],Hit2);
		if(hit == 1) 
		{	
			engine.Visible(Jack[jno],false);
			Jack[jno].transform.position = new Vector3 (-999, -999, 0);
			jcount++;
			// The count rises before indexing, so the first Jack shows jacks[1] and the fourth
			// shows jacks[4], which means jacks needs five entries.
			engine.changeSprite(Basket2,jacks[jcount]);
			Basket2.GetComponent<AudioSource> ().Play ();
			checkGame();
		}	
		else Jack[jno].transform.position = jackPos[jno];
	}
	
	public void addMango(int mno)
	{
		int hit = engine.checkHit(Mango[mno],Hit1);
		if(hit == 1) 
		{
			engine.Visible(Mango[mno],false);
			Mango[mno].transform.position = new Vector3 (-999, -999, 0);
			mcount++;
			engine.changeSprite(Basket1,mangos[mcount]);
			Basket2.GetComponent<AudioSource> ().Play ();
			checkGame();
		}	
		else Mango[mno].transform.position = mangoPos[mno];
	}

	public void Drag()
	{
		Basket1.GetComponent<AudioSource> ().Play ();
	}
	
	public void checkGame()
	{
		// Both counts must reach their exact totals, and the order of collection does not matter.
		if(mcount == 8 && jcount == 4) 
		{
			StartCoroutine(EndGame(3f));
		}	
	}
	
	public IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		Jack[0].GetComponent<AudioSource> ().Play ();
	}
}
