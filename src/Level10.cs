/*
 * Runs a two-phase feeding level: six babies are dragged one at a time onto the pig, then the tub
 * is dragged onto the bowl. babyCount selects the current baby in Arrows, baby, babyPos and bFeed.
 * Each successful drop advances it, and Set1 enables the next baby, switching to the tub phase
 * once six are fed. The pig-eating animation then plays, and EndGame fades in the "explode" canvas
 * group after three seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Level10 : MonoBehaviour
{
	//Animal Feeding
	public Transform[] Arrows;
	public Transform ArrowP;
	
	//baby
	public Transform[] baby;
	public Sprite[] babyTurn;
	public Transform pigHit;
	public Vector3[] babyPos;
	public Transform babyFeed;
	public Sprite[] bFeed;
	public int babyCount;
	
	//bowl
	public Transform Tub;
	public Sprite tubEmpty;
	public Transform Bowl;
	public Sprite bowlFull;
	public Transform bowlHit;
	public Transform ArrowT;
	public Transform ArrowB;
	public Vector3 tubPos;
	public Animator pig_ani;
	public Transform pig;
	public Transform pigIdle;
	
	public void Start()
	{
		Set1();
		// Records each baby's starting position so a missed drop can snap it back, so baby and
		// babyPos need at least six entries.
		for (int i = 0; i < 6; i++) {
			babyPos [i] = baby [i].transform.position;
		}
		tubPos = Tub.transform.position;
	}

	public void Set1()
	{
		if(babyCount < 6) 
		{	
			engine.Visible(Arrows[babyCount],true);
			engine.Drag (baby[babyCount],true); 
		} 
		else Set2();
	}
	public void babyDrag()
	{
		engine.swapArrow (Arrows [babyCount],ArrowP);
		engine.changeSprite (baby [babyCount], babyTurn [1]);
		baby [babyCount].GetComponent<Animator> ().enabled = false;

	}
	public void babyDrop()
	{
		// Only a return of 1 counts as a hit. Any other value puts the baby back at its saved spot
		// with its first sprite and its animator restored.
		int hit = engine.checkHit(baby[babyCount],pigHit);
		if(hit == 1) 
		{
			engine.Drag (baby [babyCount], false);
			baby[babyCount].transform.position = new Vector3 (-999, -999, 0);

			engine.Visible (babyFeed, true);
			// bFeed is read before babyCount is incremented, so it needs six sprites, indexes 0 to
			// 5.
			engine.changeSprite (babyFeed,bFeed[babyCount]);
			engine.Visible(ArrowP,false);
			babyCount++;
			ArrowP.GetComponent<AudioSource> ().Play ();
			Set1 ();
		}	
		else 
		{
			engine.changeSprite (baby [babyCount], babyTurn [0]);
			baby [babyCount].transform.position = babyPos [babyCount];
			baby[babyCount].GetComponent<Animator> ().enabled = true;
		}
		
			
		
	}
	
	public void Set2()
	{
		engine.Visible(ArrowT,true);
		engine.Drag(Tub,true);
	}
	
	public void bowlDrag()
	{
		engine.swapArrow(ArrowT,ArrowB);
	}
	
	public void bowlDrop()
	{
		
		int hit = engine.checkHit(Tub,bowlHit);
		if(hit == 1) 
		{
			ArrowP.GetComponent<AudioSource> ().Play ();
			engine.Visible(ArrowB,false);
			engine.Drag(Tub,false);
			Tub.transform.position = tubPos;
			engine.Visible(Tub,false);
			engine.changeSprite(Tub,tubEmpty);
			engine.changeSprite(Bowl,bowlFull);
			engine.Visible (pigIdle, false);
			engine.Visible (pig, true);
			engine.Animate (pig_ani,"eating");
			pig.GetComponent<AudioSource> ().Play ();
			StartCoroutine(EndGame(3f));
		}	
		else Tub.transform.position = tubPos;
	}

	public IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1;
		baby[0].GetComponent<AudioSource> ().Play ();

	}
}
