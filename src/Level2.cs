/*
 * Runs a step-by-step harvesting sequence. Each public method advances the scene by one step,
 * toggling arrows, buttons and drag targets through the static engine helpers. The fields
 * paddyCount and mAlpha carry state between steps: the first Set1 call harvests with Machine1, the
 * fade coroutine then sets paddyCount to 2, and the next Set1 call goes to Set4, which brings in
 * Machine2. After both harvests, Set7 opens six grass drags handled by SetGrouping, then six bag
 * drops checked in Set9 through Set19. Set19ab then moves the truck, and EndGame reveals the
 * object named explode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;




    public class Level2 : MonoBehaviour {
	    public Transform Arrow1,Arrow2,ArrowT,ArrowTa,Machine1,Machine2;
	    public Animator harvest1, harvest2;
	    public GameObject paddy1,paddy2;
	    public GameObject wheat1,wheat2;
	    public Transform Btn1, Btn2;
	    /// <summary>
	    /// While true, Update adds alphaSpeed to a machine's CanvasGroup alpha every frame; Set2
	    /// and Set6 set it, and alphaSet clears it 0.5 s later.
	    /// </summary>
	    public bool mAlpha;
	    public float alphaSpeed=0.1f;
	    /// <summary>
	    /// Stays 1 until the first alphaSet finishes; Set1 and Update branch on it, so it selects
	    /// both which machine is harvested and which machine fades.
	    /// </summary>
	    public int paddyCount = 1;
	    public Transform [] padGrass;
	    public Transform [] padBag;
	    /// <summary>
	    /// SetGrouping adds one per completed grass item.
	    /// </summary>
	    public int grCount;
	    public Transform [] arrows;
	    public GameObject [] loads;
	    public Transform truck_hit;
	    public Animator Truck;
	    public Transform btnLst;
	    public GameObject Manager;
	    public virtual void Set1 () {
		
		if(paddyCount == 1) {
			
			engine.Visible( Machine1,false);
			engine.Visible(Arrow1,false);
			harvest1.Play ("paddy");
			engine.Enable(Btn1,false);
			Machine1.GetComponent<AudioSource>().Play ();
			// After 1.9 s paddyCut1 stops this same clip and calls Set2, so Btn1 stays disabled
			// until then.
			StartCoroutine (paddyCut1(1.9f));
		} else Set4 ();
	}
	 public virtual void Set2 () {
		
		mAlpha = true;
		// The fade lasts 0.5 s; alphaSet then sets paddyCount to 2, which is what sends the next
		// Set1 call to Set4.
		StartCoroutine(alphaSet(0.5f));

		engine.Visible (Arrow1,false);
		Set3();
	}
	public virtual void Set3 () {
		engine.Visible(Arrow1,true);
		engine.Enable (Btn1,true);
	}
	/// <summary>
	/// Reached from Set1 once paddyCount is 2: hands control from Btn1 and Arrow1 to Btn2 and
	/// Arrow2 and shows Machine2.
	/// </summary>
	public virtual void Set4 () {
		
		Arrow1.GetComponent<AudioSource>().Play ();
		engine.Visible (Arrow1,false);
		engine.Visible(Machine1,false);
		engine.Visible (Machine2,true);
		engine.Visible (Arrow2, true);
		engine.Enable (Btn1, false);
		engine.Enable (Btn2,true);

	}
	public virtual void Set5 () {
		engine.Visible(Machine2,false);
		engine.Visible (Arrow2,false);
		engine.Animate(harvest2,"paddy");

		engine.Enable (Btn2,false);
		Machine1.GetComponent<AudioSource>().Play ();
		// paddyCut2 stops the clip after 1.9 s and calls Set6, which continues into the wheat
		// stage.
		StartCoroutine (paddyCut2(1.9f));
	}
	 public virtual void Set6 () {
		
		mAlpha = true;
		// paddyCount is already 2 here, so Update fades Machine2 rather than Machine1.
		StartCoroutine(alphaSet(0.5f));
		
		engine.Visible (Arrow1,false);
		Set7();
	}
	public virtual void Set7 () {
		paddy1.SetActive(false);
		paddy2.SetActive(false);
		
		wheat1.SetActive(true);
		wheat2.SetActive(true);
		
		// padGrass needs at least six entries; all six are enabled but locked, and only index 0 is
		// made draggable below, so the items are worked through in order.
		for (int x=0;x<6;x++) {
			engine.Enable (padGrass [x], true);
			engine.Drag (padGrass [x], false);

		}

		engine.Visible(arrows[0],true);
		engine.Drag (padGrass [0], true);
	}
	/// <summary>
	/// Takes the index of a completed grass item, locks it, shows the matching padBag entry and
	/// unlocks index bno+1. For bno 5 there is no next item, so Set8 starts the truck stage with
	/// padBag[0]. Example: bno 2 hides arrows[2] and unlocks padGrass[3].
	/// </summary>
	public virtual void SetGrouping(int bno) {
		engine.Enable (padGrass [bno], false);
		engine.Visible(padBag[bno],true);
		Arrow1.GetComponent<AudioSource>().Play();
		grCount++;
		engine.Visible(arrows[bno],false);
		engine.Drag (padGrass [bno], false);
		if(bno <5) {
			engine.Visible(arrows[bno+1],true);
			engine.Drag (padGrass [bno+1], true);
		} else Set8();
	}
	public virtual void Set8() {
		engine.Visible(arrows[0],true);
		engine.Drag (padBag [0], true);
	}
	/// <summary>
	/// Swaps from arrows[0] to ArrowT; after a successful drop, each following SetN swaps ArrowT
	/// back to the next arrows entry.
	/// </summary>
	public virtual void Set8a() {
		engine.swapArrow (arrows[0],ArrowT);
	}

	/// <summary>
	/// When engine.checkHit returns 1 for this bag against truck_hit, the bag is locked and parked
	/// at (-999,-999,0), its load object is shown, and Set10 unlocks the next bag. Any other return
	/// leaves the bag where it is and still draggable. Set11 to Set19 repeat this for indices 1 to
	/// 5.
	/// </summary>
	public virtual void Set9() {
		int hitNum = engine.checkHit(truck_hit,padBag[0]);
		if(hitNum == 1){
			engine.Drag (padBag[0], false);
			padBag[0].transform.position = new Vector3(-999,-999,0);
			loads[0].SetActive(true);
			Set10();
			Arrow2.GetComponent<AudioSource>().Play();
		}
	}

	public virtual void Set10() {
		engine.swapArrow (ArrowT,arrows[1]);
		engine.Drag (padBag[1], true);
	}

	public virtual void Set10a() {
		engine.swapArrow (arrows[1],ArrowT);
	}
	
	
	
	public virtual void Set11() {
		int hitNum = engine.checkHit(truck_hit,padBag[1]);
		if(hitNum == 1){
			engine.Drag (padBag[1], false);
			padBag[1].transform.position = new Vector3(-999,-999,0);
			loads[1].SetActive(true);
			Arrow2.GetComponent<AudioSource>().Play();
			Set12();
		}
	}

	public virtual void Set12() {
		engine.swapArrow (ArrowT,arrows[2]);
		engine.Drag (padBag[2], true);
	}

	public virtual void Set12a() {
		engine.swapArrow (arrows[2],ArrowT);
	}
	
	
	
	public virtual void Set13() {
		int hitNum = engine.checkHit(truck_hit,padBag[2]);
		if(hitNum == 1){
			engine.Drag (padBag[2], false);
			padBag[2].transform.position = new Vector3(-999,-999,0);
			loads[2].SetActive(true);
			Arrow2.GetComponent<AudioSource>().Play();
			Set14();
		}
	}

	public virtual void Set14() {
		engine.swapArrow (ArrowT,arrows[3]);
		engine.Drag (padBag[3], true);
	}

	public virtual void Set14a() {
		engine.swapArrow (arrows[3],ArrowT);
	}
	
	
	
	public virtual void Set15() {
		int hitNum = engine.checkHit(truck_hit,padBag[3]);
		if(hitNum == 1){
			engine.Drag (padBag[3], false);
			padBag[3].transform.position = new Vector3(-999,-999,0);
			loads[3].SetActive(true);
			Arrow2.GetComponent<AudioSource>().Play();
			Set16();
		}
	}

	public virtual void Set16() {
		engine.swapArrow (ArrowT,arrows[4]);
		engine.Drag (padBag[4], true);
	}

	public virtual void Set16a() {
		engine.swapArrow (arrows[4],ArrowT);
	}
	
	
	
	public virtual void Set17() {
		int hitNum = engine.checkHit(truck_hit,padBag[4]);
		if(hitNum == 1){
			engine.Drag (padBag[4], false);
			padBag[4].transform.position = new Vector3(-999,-999,0);
			loads[4].SetActive(true);
			Arrow2.GetComponent<AudioSource>().Play();
			Set18();
		}
	}

	public virtual void Set18() {
		engine.swapArrow (ArrowT,arrows[5]);
		engine.Drag (padBag[5], true);
	}

	public virtual void Set18a() {
		engine.swapArrow (arrows[5],ArrowT);
	}
	
	
	
	public virtual void Set19() {
		int hitNum = engine.checkHit(truck_hit,padBag[5]);
		if(hitNum == 1){
			engine.Drag (padBag[5], false);
			padBag[5].transform.position = new Vector3(-999,-999,0);
			loads[5].SetActive(true);
			Arrow2.GetComponent<AudioSource>().Play();
			Set19a();
		}
	}

	/// <summary>
	/// After the sixth load, ArrowT hands over to ArrowTa and btnLst is enabled, leading to
	/// Set19ab.
	/// </summary>
	public virtual void Set19a() {
		engine.swapArrow (ArrowT,ArrowTa);
		engine.Enable (btnLst, true);
	}

	public virtual void Set19ab() {
		engine.Visible (ArrowTa, false);
		Truck.GetComponent<AudioSource>().Play();
		Truck.Play ("Move");
		// Set20 waits 4 s, stops the truck sound and then starts EndGame.
		StartCoroutine (Set20 ());
	}

	public virtual IEnumerator Set20() {
		yield return new WaitForSeconds(4);
		Truck.GetComponent<AudioSource>().Stop();
		StartCoroutine (EndGame(0.04f));
	}

	public virtual IEnumerator EndGame(float time) {
		yield return new WaitForSeconds(time);
		// Looked up by name on each call; if no active object is named explode, Find returns null
		// and GetComponent throws. Setting alpha, interactable and blocksRaycasts together makes
		// the panel both visible and clickable.
		CanvasGroup Game = GameObject.Find("explode").GetComponent<CanvasGroup>();
		Game.alpha = 1;
		Game.interactable = true;
		Game.blocksRaycasts = true;
		ArrowT.GetComponent<AudioSource>().Play();
	}

	public virtual IEnumerator paddyCut1(float time) {
		yield return new WaitForSeconds(time);
		Machine1.GetComponent<AudioSource>().Stop();
		Set2();
	}


	public virtual IEnumerator paddyCut2(float time) {
		yield return new WaitForSeconds(time);
		Machine1.GetComponent<AudioSource>().Stop();
		Set6();
	}

	/// <summary>
	/// Shared by both fades: stops Update's increments after the delay and puts the level into its
	/// second-machine state.
	/// </summary>
	public virtual IEnumerator alphaSet(float time) {
		yield return new WaitForSeconds(time);
		mAlpha = false;
		paddyCount = 2;
	}


	
	/// <summary>
	/// alphaSpeed is added once per frame, so the fade depends on frame rate: starting from alpha 0
	/// with the default 0.1, ten frames reach 1. paddyCount picks Machine1 during the first fade
	/// and Machine2 during the second.
	/// </summary>
	public virtual void Update() {
 		if(paddyCount == 1) {
		if(mAlpha) Machine1.GetComponent<CanvasGroup>().alpha+=alphaSpeed;
		} else {
			if(mAlpha) Machine2.GetComponent<CanvasGroup>().alpha+=alphaSpeed;
		}
	}
}
