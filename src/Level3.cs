/*
 * Runs an unloading sequence: the truck animation plays in, then six bags are dragged one at a
 * time onto bagHit. Each success reveals the matching Bails entry and unlocks the next bag. Set2
 * through Set7 handle the drops for bags 0 to 5 in order, while the Set…a methods swap the pointer
 * from Arrow1 to Arrow2. After the last bag Btn1 is enabled, and Set8 plays the truck out and
 * reveals the explode panel. bags, bagPos and Bails each need at least six entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;




	
	public class Level3 : MonoBehaviour {
		public Animator truck_ani;
		public Sprite truckEmpty;
		public GameObject TPos;
		public GameObject Manager;
		public Transform [] bags;
		public Transform bagHit;
		public Vector3 [] bagPos;
		public Transform Arrow1,Arrow2,Arrow3;
		public Transform Btn1;
		public GameObject [] Bails;
		/// <summary>
		/// Caches each bag's starting localPosition before any drag, so a missed drop has a stored
		/// vector to reset the bag to.
		/// </summary>
		public virtual void Start () {
			for(int x=0;x<6;x++) {
				bagPos[x] = bags[x].transform.localPosition;
			}
			Arrow1.GetComponent<AudioSource> ().Play ();
			truck_ani.Play ("Move");
			// Set1 waits 5 s for the truck animation, then shows the bags and unlocks only
			// bags[0].
			StartCoroutine (Set1 ());
			
			
		}
		public virtual IEnumerator Set1 () {
			yield return new WaitForSeconds (5);
			Arrow1.GetComponent<AudioSource> ().Stop ();
			engine.Visible(Arrow1,true);
			for(int i=0;i<6;i++) engine.Visible(bags[i],true);
			engine.Drag (bags [0], true);
		}

		public virtual void Set1a() {
			engine.swapArrow (Arrow1,Arrow2);
			bags [1].GetComponent<AudioSource>().Play ();
		}

		/// <summary>
		/// A return of 1 from engine.checkHit counts as a hit: the bag is locked, parked at
		/// (-999,-999,0), its bail is shown and the next bag is unlocked. Any other value sets the
		/// bag's position to its cached bagPos entry, and it stays draggable for another try.
		/// </summary>
		public virtual void Set2() {
			int bagHitNum = engine.checkHit(bagHit,bags[0]);

			if(bagHitNum == 1){
				engine.Drag(bags [0],false);
				bags[0].transform.position = new Vector3(-999,-999,0);
				// Returns the pointer from Arrow2 to Arrow1 so the next Set…a call can swap it
				// forward again.
				engine.swapArrow(Arrow2,Arrow1);
				Bails[0].SetActive(true);
				engine.Drag(bags[1],true);
				Arrow2.GetComponent<AudioSource>().Play ();

			} else bags [0].transform.position = bagPos [0];

		}

		public virtual void Set2a() {
			engine.swapArrow (Arrow1,Arrow2);
			bags [1].GetComponent<AudioSource>().Play ();
		}

		public virtual void Set3() {
			int bagHitNum = engine.checkHit(bagHit,bags[1]);
			
			if(bagHitNum == 1){
				Bails[1].SetActive(true);
				engine.Drag(bags [1],false);
				bags[1].transform.position = new Vector3(-999,-999,0);
				engine.swapArrow(Arrow2,Arrow1);
				engine.Drag(bags[2],true);
				Arrow2.GetComponent<AudioSource>().Play ();

				
			} else
				bags [1].transform.position = bagPos [1];
		}

		public virtual void Set3a() {
			engine.swapArrow (Arrow1,Arrow2);
			bags [1].GetComponent<AudioSource>().Play ();
		}

		public virtual void Set4() {
			int bagHitNum = engine.checkHit(bagHit,bags[2]);
			
			if(bagHitNum == 1){
				engine.Drag(bags [2],false);
				Bails[2].SetActive(true);
				bags[2].transform.position = new Vector3(-999,-999,0);
				engine.swapArrow(Arrow2,Arrow1);
				engine.Drag(bags[3],true);
				Arrow2.GetComponent<AudioSource>().Play ();
				
				
			} else bags [2].transform.position = bagPos [2];
		}

		public virtual void Set4a() {
			engine.swapArrow (Arrow1,Arrow2);
			bags [1].GetComponent<AudioSource>().Play ();
		}

		public virtual void Set5() {
			int bagHitNum = engine.checkHit(bagHit,bags[3]);
			
			if(bagHitNum == 1){
				Bails[3].SetActive(true);
				engine.Drag(bags [3],false);
				bags[3].transform.position = new Vector3(-999,-999,0);
				engine.swapArrow(Arrow2,Arrow1);
				engine.Drag(bags[4],true);
				Arrow2.GetComponent<AudioSource>().Play ();


				
			} else bags [3].transform.position = bagPos [3];
		}

		public virtual void Set5a() {
			engine.swapArrow (Arrow1,Arrow2);
			bags [1].GetComponent<AudioSource>().Play ();
		}

		public virtual void Set6() {
			int bagHitNum = engine.checkHit(bagHit,bags[4]);
			
			if(bagHitNum == 1){
				Bails[4].SetActive(true);
				engine.Drag(bags [4],false);
				bags[4].transform.position = new Vector3(-999,-999,0);
				engine.swapArrow(Arrow2,Arrow1);
				engine.Drag(bags[5],true);
				Arrow2.GetComponent<AudioSource>().Play ();
				
				
			} else bags [4].transform.position = bagPos [4];
		}

		public virtual void Set6a() {
			engine.swapArrow (Arrow1,Arrow2);
			bags [1].GetComponent<AudioSource>().Play ();
		}

		/// <summary>
		/// Last drop: instead of unlocking a seventh bag, it moves the pointer to Arrow3 and
		/// enables Btn1, which leads to Set8.
		/// </summary>
		public virtual void Set7()  {
			int bagHitNum = engine.checkHit(bagHit,bags[5]);
			
			if(bagHitNum == 1){
				Bails[5].SetActive(true);
				engine.Drag(bags [5],false);
				bags[5].transform.position = new Vector3(-999,-999,0);
				engine.swapArrow(Arrow2,Arrow3);
				engine.Enable(Btn1,true);
				Arrow2.GetComponent<AudioSource>().Play ();
				
				
			} else bags [5].transform.position = bagPos [5];
		}

		public virtual void Set8() {
			engine.Visible(Arrow3,false);
			truck_ani.Play ("MoveOn");
			Arrow1.GetComponent<AudioSource>().Play ();
			// EndGames waits 4 s for MoveOn, stops the clip started here, then runs EndGame after
			// a further 0.4 s.
			StartCoroutine (EndGames());
		}

		public virtual IEnumerator EndGames () {
			yield return new WaitForSeconds(4);
			Arrow1.GetComponent<AudioSource>().Stop();
			StartCoroutine (EndGame(0.4f));
		}

		public virtual IEnumerator EndGame(float time) {
			yield return new WaitForSeconds(time);
			// Found by name at call time; if no active object is named explode, Find returns null
			// and GetComponent throws.
			CanvasGroup Game = GameObject.Find("explode").GetComponent<CanvasGroup>();
			Game.alpha = 1;
			Game.interactable = true;
			Game.blocksRaycasts = true;
			bags [0].GetComponent<AudioSource>().Play ();

		}
	}
