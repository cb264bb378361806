/*
 * Runs a three-round well-and-bucket sequence. Each SetN step turns off the current hit object and
 * arrow and turns on the next, while timed coroutines chain the steps that follow an animation.
 * Set3 leads to Set4 and Set5 leads to Set6 after the rope animations. Set8 fills the tub and, two
 * seconds later, advances round and restarts at Set0. After the third fill, Set9 shows the
 * "explode" canvas group.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Level1 : MonoBehaviour
{
	public Transform groundBucket,HitObj1,HitObj2,HitObj3,HitObj4,HitObj5,HitObj6;
	public Transform well;
	public Transform Arrow1,Arrow2,Arrow3,Arrow4;
	public Transform wellbuck;
	/// <summary>
	/// Counts tub fills from 1 to 3, and Set8 and WaitTimeTub act only on these values.
	/// </summary>
	public int round = 1;
	
	public GameObject wellFull;
	public GameObject wellBucket;
	
	public Animator ropeAnimation;
	public Animator tubAnimation;
	
	public void Set0()
	{
		engine.Enable(HitObj1,true);
		engine.Visible(Arrow1,true);
	}
	public void Set1()
	{	
		groundBucket.GetComponent<AudioSource> ().Play ();
		engine.Visible(groundBucket,false);
		engine.Enable(HitObj1,false);
		engine.Enable(HitObj2,true);
		engine.Visible(Arrow1,false);
		engine.Visible(Arrow2,true);
	}
	
	public void Set2()
	{	
		groundBucket.GetComponent<AudioSource> ().Play ();
		engine.Visible(Arrow2,false);
		wellBucket.SetActive (true);
		engine.Enable(HitObj2,false);
		engine.Visible(Arrow3,true);
		engine.Enable(HitObj3,true);
	}
	
	public void Set3()
	{	
		groundBucket.GetComponent<AudioSource> ().Play ();
		engine.Visible(Arrow3,false);
		engine.Enable(HitObj3,false);
		ropeAnimation.Play ("Rope");		
		// WaitTime calls Set4 1.1 seconds later, once the "Rope" animation has had time to play.
		StartCoroutine (WaitTime (1.1f));
	}
	public void Set4()
	{
		engine.Visible(Arrow3,true);
		engine.Enable(HitObj4,true);
	}
	
	public void Set5()
	{	
		groundBucket.GetComponent<AudioSource> ().Play ();
		engine.Visible(Arrow3,false);
		engine.Enable(HitObj4,false);
		ropeAnimation.Play ("ReverseRope");
		// WaitTime2 calls Set6 1.1 seconds later, and Set6 shows the full well.
		StartCoroutine (WaitTime2 (1.1f));
	}
	public void Set6()
	{
		engine.Visible(Arrow2,true);
		wellFull.SetActive (true);
		engine.Enable(HitObj5,true);
	}
	public void Set7()
	{	
		groundBucket.GetComponent<AudioSource> ().Play ();
		engine.Enable(HitObj5,false);
		engine.Visible(Arrow2,false);
		engine.Visible(Arrow4,true);
		engine.Visible(wellbuck,true);
		wellFull.SetActive (false);
		wellBucket.SetActive (false);
		engine.Enable(HitObj6,true);
	}
	
	public void Set8()
	{
		engine.Enable(HitObj6,false);
		engine.Visible(Arrow4,false);
		engine.Visible(wellbuck,false);
		well.GetComponent<AudioSource> ().Play ();
		// Picks the fill animation for the current round. With round outside 1 to 3, no animation
		// or coroutine starts, and nothing here stops the well audio started above.
		if(round == 1)
		{
			tubAnimation.Play("Fill1");
			StartCoroutine (WaitTimeTub (2f));
		}
		else if(round == 2)
		{
			tubAnimation.Play("Fill2");
			StartCoroutine (WaitTimeTub (2f));
		}
		else if(round == 3)
		{
			tubAnimation.Play("Fill3");
			StartCoroutine (WaitTimeTub (2f));
		}
		
		
	}
	
	public void Set9()
	{
		StartCoroutine (EndGame(1f));
	}
	
	public IEnumerator WaitTime(float time)
	{
		yield return new WaitForSeconds(time);
		Set4();
	
	}
	
	public IEnumerator WaitTime2(float time)
	{
		yield return new WaitForSeconds(time);
		
		Set6();
	}
	
	
	public IEnumerator WaitTimeTub(float time)
	{
		yield return new WaitForSeconds(time);
		
		well.GetComponent<AudioSource> ().Stop ();
		// After the first fill, round becomes 2 and Set0 re-enables HitObj1 and Arrow1. After the
		// third fill, round stays 3 and Set9 ends the level.
		if(round == 1)
		{ 
			round = 2;
			engine.Visible(groundBucket,true);
			Set0();
			
		}
		else if(round == 2)
		{ 
			round = 3;
			engine.Visible(groundBucket,true);
			Set0();
			
		}
		else if(round == 3)
		{ 
			
			engine.Visible(groundBucket,true);
			Set9();
		}
		
	}
	
	
	public IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);
		// Needs an active object named "explode" with a CanvasGroup, since GameObject.Find returns
		// null when none is found.
		CanvasGroup Game = GameObject.Find("explode").GetComponent<CanvasGroup>();
		Game.alpha = 1;
		Game.interactable = true;
		Game.blocksRaycasts = true;
		wellbuck.GetComponent<AudioSource> ().Play ();
	}
	
	
}
