/*
 * Runs a four-round drag-and-drop sequence in a fixed order. In each round the player drops a rail
 * piece, then two nails, then the hammer onto that round's hit target. After the hammer animation,
 * a coroutine waits and then opens the next round. On a good drop the piece's dragging is switched
 * off, the piece is parked at (-999, -999, 0), the arrow moves on and the next piece is enabled
 * for dragging; on a miss the piece goes back to its stored start position. curNo tracks the round
 * for the shared hammer handlers, and nailNum counts placed nails across all rounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level8 : MonoBehaviour
{
	/// <summary>
	/// Only opens the first rail step, because curNo already starts at 1 from its field
	/// initializer.
	/// </summary>
	public virtual void Start()
	{
		Set1();
	}

	public virtual void Set1()
	{
		// Enables dragging on Drail2 only; the other pieces stay locked until earlier steps
		// succeed.
		engine.Drag(Drail2, true);
	}

	public virtual void Set1a()
	{
		engine.swapArrow(Arrow1, Arrow2);
	}

	public virtual void Set2()
	{
		// checkHit returning 1 counts as a hit; any other value sends the rail back to
		// Drailpos[2], which Main fills with Drail2's start position.
		if (engine.checkHit(rail1_hit, Drail2) == 1)
		{
			Set3();
		}
		else
		{
			Drail2.transform.position = Drailpos[2];
		}
	}

	public virtual void Set3()
	{
		engine.Visible(Rail1, true);
		Arrow1.GetComponent<AudioSource>().Play();
		engine.Drag(Drail2, false);
		// Moves the used piece out of view; Rail1, made visible above, takes its place in the
		// scene.
		Drail2.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow2, Arrow3);
		// Nail1's dragging is switched on only here, after the rail has landed, so the steps
		// follow in order.
		engine.Drag(Nail1, true);
	}

	public virtual void Set3a()
	{
		// Reverses the Arrow2-to-Arrow3 swap made in Set3.
		engine.swapArrow(Arrow3, Arrow2);
	}

	public virtual void Set4()
	{
		if (engine.checkHit(rail1_hit, Nail1) == 1)
		{
			Set5();
		}
		else
		{
			// A missed nail returns to nailPos[1], Nail1's position as recorded by Main.
			Nail1.transform.position = nailPos[1];
		}
	}

	public virtual void Set5()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		Debug.Log("Nail added- " + nail[nailNum] + nailNum);
		// nailNum indexes the nail indicator groups in landing order, not by nail name. After
		// round one it is 2 and after all four rounds it is 8, so nail needs at least eight
		// entries.
		nail[nailNum].alpha = 1;
		nailNum++;
		engine.Drag(Nail1, false);
		Nail1.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow2, Arrow3);
		engine.Drag(Nail2, true);
	}

	public virtual void Set5a()
	{
		engine.swapArrow(Arrow3, Arrow2);
	}

	public virtual void Set6()
	{
		if (engine.checkHit(rail1_hit, Nail2) == 1)
		{
			Set7();
		}
		else
		{
			Nail2.transform.position = nailPos[2];
		}
	}

	public virtual void Set7()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		nail[nailNum].alpha = 1;
		nailNum++;
		engine.Drag(Nail2, false);
		Nail2.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow2, Arrow4);
		// The hammer becomes draggable only once both nails of the round are in.
		engine.Drag(Hammer, true);
	}

	public virtual void Set7a()
	{
		engine.swapArrow(Arrow4, Arrow2);
	}

	public virtual void Set8()
	{
		if (engine.checkHit(rail1_hit, Hammer) == 1)
		{
			Set9();
		}
		else
		{
			// Index 0 of nailPos holds the hammer's start, so a missed hammer drop goes back
			// there.
			Hammer.transform.position = nailPos[0];
		}
	}

	public virtual void Set9()
	{
		engine.Drag(Hammer, false);
		engine.Visible(Hammer, false);
		engine.Visible(Arrow2, false);
		// The draggable hammer is hidden while this round's animator plays HammerFence. Hammer1
		// waits a fixed 3.375 seconds before Set10 continues.
		Hammer_ani1.Play("HammerFence");
		Hammer.GetComponent<AudioSource>().Play();
		StartCoroutine(Hammer1(3.375f));
	}

	/// <summary>
	/// Called by Hammer1 after the wait. It returns the hammer to its start and opens round two
	/// directly through Set11.
	/// </summary>
	public virtual void Set10()
	{
		engine.Visible(Rail1, true);
		Hammer.transform.position = nailPos[0];
		engine.Visible(Hammer, true);
		Set11();
	}

	public virtual void Set11()
	{
		engine.Visible(Arrow1, true);
		engine.Drag(Drail1, true);
		// From here on, hammerDrop and hammerMove route to the round-two handlers, Set18 and
		// Set17a.
		curNo = 2;
	}

	public virtual void Set11a()
	{
		engine.swapArrow(Arrow1, Arrow5);
	}

	public virtual void Set12()
	{
		// Round two checks against rail2_hit, so its pieces must be dropped on the second target.
		if (engine.checkHit(rail2_hit, Drail1) == 1)
		{
			Set13();
		}
		else
		{
			Drail1.transform.position = Drailpos[1];
		}
	}

	public virtual void Set13()
	{
		engine.Visible(Rail2, true);
		Arrow1.GetComponent<AudioSource>().Play();
		engine.Drag(Drail1, false);
		Drail1.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow5, Arrow3);
		engine.Drag(Nail3, true);
	}

	public virtual void Set13a()
	{
		engine.swapArrow(Arrow3, Arrow5);
	}

	public virtual void Set14()
	{
		if (engine.checkHit(rail2_hit, Nail3) == 1)
		{
			Set15();
		}
		else
		{
			Nail3.transform.position = nailPos[3];
		}
	}

	public virtual void Set15()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		nail[nailNum].alpha = 1;
		nailNum++;
		engine.Drag(Nail3, false);
		Nail3.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow5, Arrow3);
		engine.Drag(Nail4, true);
	}

	public virtual void Set15a()
	{
		engine.swapArrow(Arrow3, Arrow5);
	}

	public virtual void Set16()
	{
		if (engine.checkHit(rail2_hit, Nail4) == 1)
		{
			Set17();
		}
		else
		{
			Nail4.transform.position = nailPos[4];
		}
	}

	public virtual void Set17()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		nail[nailNum].alpha = 1;
		nailNum++;
		engine.Drag(Nail4, false);
		Nail4.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow5, Arrow4);
		// Same hammer object as round one, now enabled again after Set20 returned it to
		// nailPos[0].
		engine.Drag(Hammer, true);
	}

	public virtual void Set17a()
	{
		engine.swapArrow(Arrow4, Arrow5);
	}

	public virtual void Set18()
	{
		if (engine.checkHit(rail2_hit, Hammer) == 1)
		{
			Set19();
		}
		else
		{
			Hammer.transform.position = nailPos[0];
		}
	}

	public virtual void Set19()
	{
		engine.Drag(Hammer, false);
		engine.Visible(Hammer, false);
		engine.Visible(Arrow5, false);
		Hammer_ani2.Play("HammerFence");
		Hammer.GetComponent<AudioSource>().Play();
		// Hammer2 resumes with Set20 after the same 3.375-second delay.
		StartCoroutine(Hammer2(3.375f));
	}

	public virtual void Set20()
	{
		engine.Visible(Rail2, true);
		Hammer.transform.position = nailPos[0];
		engine.Visible(Hammer, true);
		Set21();
	}

	public virtual void Set21()
	{
		engine.Visible(Arrow1, true);
		engine.Drag(Drail3, true);
		// Switches the hammer handlers to round three: Set28 and Set27a.
		curNo = 3;
	}

	public virtual void Set21a()
	{
		engine.swapArrow(Arrow1, Arrow6);
	}

	public virtual void Set22()
	{
		if (engine.checkHit(rail3_hit, Drail3) == 1)
		{
			Set23();
		}
		else
		{
			Drail3.transform.position = Drailpos[3];
		}
	}

	public virtual void Set23()
	{
		engine.Visible(Rail3, true);
		Arrow1.GetComponent<AudioSource>().Play();
		engine.Drag(Drail3, false);
		Drail3.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow6, Arrow3);
		engine.Drag(Nail5, true);
	}

	public virtual void Set23a()
	{
		engine.swapArrow(Arrow3, Arrow6);
	}

	public virtual void Set24()
	{
		if (engine.checkHit(rail3_hit, Nail5) == 1)
		{
			Set25();
		}
		else
		{
			Nail5.transform.position = nailPos[5];
		}
	}

	public virtual void Set25()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		nail[nailNum].alpha = 1;
		nailNum++;
		engine.Drag(Nail5, false);
		Nail5.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow6, Arrow3);
		engine.Drag(Nail6, true);
	}

	public virtual void Set25a()
	{
		engine.swapArrow(Arrow3, Arrow6);
	}

	public virtual void Set26()
	{
		if (engine.checkHit(rail3_hit, Nail6) == 1)
		{
			Set27();
		}
		else
		{
			Nail6.transform.position = nailPos[6];
		}
	}

	public virtual void Set27()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		nail[nailNum].alpha = 1;
		nailNum++;
		engine.Drag(Nail6, false);
		Nail6.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow6, Arrow4);
		engine.Drag(Hammer, true);
	}

	public virtual void Set27a()
	{
		engine.swapArrow(Arrow4, Arrow6);
	}

	public virtual void Set28()
	{
		if (engine.checkHit(rail3_hit, Hammer) == 1)
		{
			Set29();
		}
		else
		{
			Hammer.transform.position = nailPos[0];
		}
	}

	public virtual void Set29()
	{
		engine.Drag(Hammer, false);
		engine.Visible(Hammer, false);
		engine.Visible(Arrow6, false);
		Hammer_ani3.Play("HammerFence");
		Hammer.GetComponent<AudioSource>().Play();
		StartCoroutine(Hammer3(3.375f));
	}

	public virtual void Set30()
	{
		engine.Visible(Rail3, true);
		Hammer.transform.position = nailPos[0];
		engine.Visible(Hammer, true);
		Set31();
	}

	public virtual void Set31()
	{
		engine.Visible(Arrow1, true);
		engine.Drag(Drail4, true);
		// Last round; the hammer handlers now reach Set38 and Set37a.
		curNo = 4;
	}

	public virtual void Set31a()
	{
		engine.swapArrow(Arrow1, Arrow7);
	}

	public virtual void Set32()
	{
		if (engine.checkHit(rail4_hit, Drail4) == 1)
		{
			Set33();
		}
		else
		{
			Drail4.transform.position = Drailpos[4];
		}
	}

	public virtual void Set33()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		engine.Visible(Rail4, true);
		engine.Drag(Drail4, false);
		Drail4.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow7, Arrow3);
		engine.Drag(Nail7, true);
	}

	public virtual void Set33a()
	{
		engine.swapArrow(Arrow3, Arrow7);
	}

	public virtual void Set34()
	{
		if (engine.checkHit(rail4_hit, Nail7) == 1)
		{
			Set35();
		}
		else
		{
			Nail7.transform.position = nailPos[7];
		}
	}

	public virtual void Set35()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		nail[nailNum].alpha = 1;
		nailNum++;
		engine.Drag(Nail7, false);
		Nail7.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow7, Arrow3);
		engine.Drag(Nail8, true);
	}

	public virtual void Set35a()
	{
		engine.swapArrow(Arrow3, Arrow7);
	}

	public virtual void Set36()
	{
		if (engine.checkHit(rail4_hit, Nail8) == 1)
		{
			Set37();
		}
		else
		{
			Nail8.transform.position = nailPos[8];
		}
	}

	public virtual void Set37()
	{
		Arrow1.GetComponent<AudioSource>().Play();
		nail[nailNum].alpha = 1;
		nailNum++;
		engine.Drag(Nail8, false);
		Nail8.transform.position = new Vector3(-999, -999, 0);
		engine.swapArrow(Arrow7, Arrow4);
		engine.Drag(Hammer, true);
	}

	public virtual void Set37a()
	{
		engine.swapArrow(Arrow4, Arrow7);
	}

	public virtual void Set38()
	{
		if (engine.checkHit(rail4_hit, Hammer) == 1)
		{
			Set39();
		}
		else
		{
			Hammer.transform.position = nailPos[0];
		}
	}

	public virtual void Set39()
	{
		engine.Drag(Hammer, false);
		engine.Visible(Hammer, false);
		engine.Visible(Arrow7, false);
		Hammer_ani4.Play("HammerFence");
		Hammer.GetComponent<AudioSource>().Play();
		// Hammer4 leads to Set40, which ends the sequence instead of opening another round.
		StartCoroutine(Hammer4(3.375f));
	}

	public virtual void Set40()
	{
		engine.Visible(Rail4, true);
		Hammer.transform.position = nailPos[0];
		engine.Visible(Hammer, true);
		// After the final round, EndGame waits 3 seconds before showing the ending.
		StartCoroutine(EndGame(3));
	}

	/// <summary>
	/// Single drop handler for the hammer, shared by all rounds. curNo 1 to 4 picks Set8, Set18,
	/// Set28 or Set38; with curNo 2, for example, the drop is checked against rail2_hit. Any other
	/// value does nothing.
	/// </summary>
	public virtual void hammerDrop()
	{
		if (curNo == 1)
		{
			Set8();
		}
		else if (curNo == 2)
		{
			Set18();
		}
		else if (curNo == 3)
		{
			Set28();
		}
		else if (curNo == 4)
		{
			Set38();
		}
	}

	/// <summary>
	/// Same dispatch for the hammer's arrow: each branch swaps Arrow4 back to that round's rail
	/// arrow.
	/// </summary>
	public virtual void hammerMove()
	{
		if (curNo == 1)
		{
			Set7a();
		}
		else if (curNo == 2)
		{
			Set17a();
		}
		else if (curNo == 3)
		{
			Set27a();
		}
		else if (curNo == 4)
		{
			Set37a();
		}
	}

	/// <summary>
	/// Hammer1 to Hammer4 differ only in which round-closing step they call after the delay.
	/// </summary>
	public virtual IEnumerator Hammer1(float time)
	{
		yield return new WaitForSeconds(time);
		Set10();
	}

	public virtual IEnumerator Hammer2(float time)
	{
		yield return new WaitForSeconds(time);
		Set20();
	}

	public virtual IEnumerator Hammer3(float time)
	{
		yield return new WaitForSeconds(time);
		Set30();
	}

	public virtual IEnumerator Hammer4(float time)
	{
		yield return new WaitForSeconds(time);
		Set40();
	}

	public virtual IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);

		// Needs a scene object named "explode" that has a CanvasGroup. Raising alpha, interactable
		// and blocksRaycasts together shows the group and lets it receive input.
		CanvasGroup Game = GameObject.Find("explode").GetComponent<CanvasGroup>();
		Game.alpha = 1f;
		Game.interactable = true;
		Game.blocksRaycasts = true;

		// Plays the AudioSource attached to Nail1 as the closing sound.
		Nail1.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Records the start positions used to reset missed drops, so it must run before any piece
	/// moves. Drailpos repeats Drail1 at index 0, so Drailpos[n] belongs to Drailn. nailPos keeps
	/// the hammer at index 0 and Nailn at index n.
	/// </summary>
	public virtual void Main()
	{
		Drailpos = new Vector3[] {Drail1.transform.position, Drail1.transform.position, Drail2.transform.position, Drail3.transform.position, Drail4.transform.position};
		nailPos = new Vector3[] {Hammer.transform.position, Nail1.transform.position, Nail2.transform.position, Nail3.transform.position, Nail4.transform.position, Nail5.transform.position, Nail6.transform.position, Nail7.transform.position, Nail8.transform.position};
	}

	public Transform Arrow1;
	public Transform Arrow2;
	public Transform Arrow3;
	public Transform Arrow4;
	public Transform Arrow5;
	public Transform Arrow6;
	public Transform Arrow7;
	public Transform Hammer;
	public Animator Hammer_ani1;
	public Animator Hammer_ani2;
	public Animator Hammer_ani3;
	public Animator Hammer_ani4;
	public Vector3[] Drailpos;
	public Transform Drail1;
	public Transform Drail2;
	public Transform Drail3;
	public Transform Drail4;
	public Transform rail1_hit;
	public Transform rail2_hit;
	public Transform rail3_hit;
	public Transform rail4_hit;
	public Transform Rail1;
	public Transform Rail2;
	public Transform Rail3;
	public Transform Rail4;
	public Transform Nail1;
	public Transform Nail2;
	public Transform Nail3;
	public Transform Nail4;
	public Transform Nail5;
	public Transform Nail6;
	public Transform Nail7;
	public Transform Nail8;
	/// <summary>
	/// Round number from 1 to 4; Set11, Set21 and Set31 advance it.
	/// </summary>
	public int curNo = 1;
	public Sprite[] Rails;
	public Vector3[] nailPos;
	public CanvasGroup[] nail;
	/// <summary>
	/// Nails placed so far, which is also the index of the next indicator in nail.
	/// </summary>
	public int nailNum;
}
