/*
 * Runs an egg-collecting level. Each of ten dropped eggs is checked against eggHit: a hit adds it
 * to the basket sprite, and a miss returns it to its saved position. Once ten eggs are in, EndGame
 * shows the "explode" canvas group after three seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Level11 : MonoBehaviour
{
	public Transform[] Eggs;
	public Transform Basket;
	public Sprite[] eggSprite;
	public Transform eggHit;
	public Vector3[] eggPos;
	public int ecount;

	public void Start()
	{
		for (int i = 0; i < 10; i++) {
			eggPos [i] = Eggs [i].transform.position;
		}
	}
	
	public void addEgg(int eno)
	{
		int hit = engine.checkHit(Eggs[eno],eggHit);
		if(hit == 1) 
		{	
			engine.Visible(Eggs[eno],false);
			Eggs[eno].transform.position = new Vector3 (-999, -999, 0);
			// ecount is used before it is incremented, so the tenth egg shows eggSprite[9].
			engine.changeSprite(Basket,eggSprite[ecount]);
			ecount++;
			Basket.GetComponent<AudioSource> ().Play ();
			checkGame();
		}	
		else Eggs[eno].transform.position = eggPos[eno];
	}
	
	public void Drag()
	{
		eggHit.GetComponent<AudioSource> ().Play ();
	}
	
	public void checkGame()
	{
		if(ecount == 10) 
		{
			StartCoroutine(EndGame(3f));
		}	
	}
	
	public IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		Eggs[0].GetComponent<AudioSource> ().Play ();
	}
}
