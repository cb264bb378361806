using System;
using UnityEngine;
using UnityStandIn;
using Xunit;

// The scene, its clock and Level9.fruit are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	/// <summary>
	/// Make places objects at y = 0 with size 100, so at y = 5000 the gap doubled is 10000, far
	/// above the 200 needed to overlap. A drop here misses every target.
	/// </summary>
	static readonly Vector3 away = new Vector3(5000, 5000, 0);

	static float Panel()
	{
		// Find returns only active objects. The explode panel is made by each Scene's constructor
		// and starts at alpha 0.
		return GameObject.Find("explode").GetComponent<CanvasGroup>().alpha;
	}

	[Fact]
	public void ExitPanel()
	{
		Scene<ExitPanel> s = new Scene<ExitPanel>(new[] { "Panel" });
		CanvasGroup panel = s.level.Panel.GetComponent<CanvasGroup>();
		// The panel starts hidden and shut, so this ExitApp tap cannot reach it and quit stays
		// false.
		Assert.False(s.Tap(s.level.Panel, s.level.ExitApp));
		// Press holds Escape down for exactly one frame, the only frame in which GetKeyDown can
		// see it.
		s.Press(KeyCode.Escape);
		Assert.Equal(1, panel.alpha);
		Assert.True(s.Tap(s.level.Panel, s.level.QuitPanel));
		Assert.Equal(0, panel.alpha);
		Assert.False(s.quit);
		s.Press(KeyCode.Escape);
		Assert.True(s.Tap(s.level.Panel, s.level.ExitApp));
		Assert.True(s.quit);
	}

	[Fact]
	public void Level1()
	{
		Scene<Level1> s = Play.Level1();
		Assert.Equal(3, s.level.round);
		Assert.Equal("Fill3", s.level.tubAnimation.state);
		Assert.Equal(1, Panel());
	}

	[Fact]
	public void Level2()
	{
		Scene<Level2> s = Play.Level2();
		Assert.All(s.level.loads, load => Assert.True(load.activeSelf));
		// The second machine faded back in, frame by frame.
		Assert.Equal(1, s.level.Machine2.GetComponent<CanvasGroup>().alpha);
		Assert.Equal("Move", s.level.Truck.state);
		Assert.Equal(1, Panel());
	}

	[Fact]
	public void Level3()
	{
		Scene<Level3> s = Play.Level3();
		Assert.All(s.level.Bails, bale => Assert.True(bale.activeSelf));
		Assert.Equal("MoveOn", s.level.truck_ani.state);
		Assert.Equal(1, Panel());
	}

	[Fact]
	public void Level8()
	{
		Scene<Level8> s = Play.Level8();
		Assert.All(s.level.nail, nail => Assert.Equal(1, nail.alpha));
		Assert.Equal(1, s.level.Rail4.GetComponent<CanvasGroup>().alpha);
		Assert.Equal(1, Panel());
	}

	[Fact]
	public void Level9()
	{
		Scene<Level9> s = Play.Level9();
		// Sprite names come from load as field name plus index, so "pumpkin[8]" is the last of the
		// 9 pumpkin sprites.
		Assert.Equal("pumpkin[8]", Play.SpriteOf(s.level.basket));
		Assert.Equal(1, Panel());
	}

	[Fact]
	public void Level10()
	{
		Scene<Level10> s = Play.Level10();
		Assert.Equal(6, s.level.babyCount);
		Assert.Equal("bowlFull", Play.SpriteOf(s.level.Bowl));
		Assert.Equal(1, s.level.pig.GetComponent<CanvasGroup>().alpha);
		Assert.Equal("eating", s.level.pig_ani.state);
		Assert.Equal(1, Panel());
	}

	[Fact]
	public void Level11()
	{
		Scene<Level11> s = Play.Level11();
		// "eggSprite[9]" is the last of the 10 egg sprites.
		Assert.Equal("eggSprite[9]", Play.SpriteOf(s.level.Basket));
		Assert.Equal(1, Panel());
	}

	[Fact]
	public void Level12()
	{
		Scene<Level12> s = Play.Level12();
		// Each basket must show the last sprite of its array: entry 4 of 5 jacks and entry 8 of 9
		// mangos.
		Assert.Equal("jacks[4]", Play.SpriteOf(s.level.Basket2));
		Assert.Equal("mangos[8]", Play.SpriteOf(s.level.Basket1));
		Assert.Equal(1, Panel());
	}

	[Fact]
	public void MissedDropsSendThePieceBack()
	{
		Scene<Level3> s3 = Play.LoadLevel3();
		// Wait as Play.Level3 does; before this wait the bags take no drag.
		s3.Wait(5);
		Vector3 bag = s3.level.bags[0].position;
		// away misses bagHit, so the bag must end where it started with no bale shown, even though
		// the begin step has already run.
		s3.Drag(s3.level.bags[0], away, s3.level.Set1a, s3.level.Set2);
		Assert.Equal(bag, s3.level.bags[0].position);
		Assert.False(s3.level.Bails[0].activeSelf);
		// Starting the drag swaps the arrows.
		Assert.Equal(0, s3.level.Arrow1.GetComponent<CanvasGroup>().alpha);
		Assert.Equal(1, s3.level.Arrow2.GetComponent<CanvasGroup>().alpha);

		// The first rail piece, Drail2, goes back to its own start and not onto Drail1's.
		Scene<Level8> s8 = Play.LoadLevel8();
		Vector3 rail = s8.level.Drail2.position;
		// This is the Set1a and Set2 pair that Rail(s, 0) uses for rail 0's first piece.
		s8.Drag(s8.level.Drail2, away, s8.level.Set1a, s8.level.Set2);
		Assert.Equal(rail, s8.level.Drail2.position);
		Assert.Equal(0, s8.level.Rail1.GetComponent<CanvasGroup>().alpha);

		Scene<Level10> s10 = Play.LoadLevel10();
		Vector3 piglet = s10.level.baby[0].position;
		s10.Drag(s10.level.baby[0], away, s10.level.babyDrag, s10.level.babyDrop);
		Assert.Equal(piglet, s10.level.baby[0].position);
		Assert.Equal(0, s10.level.babyCount);

		Scene<Level11> s11 = Play.LoadLevel11();
		Vector3 egg = s11.level.Eggs[0].position;
		s11.Drag(s11.level.Eggs[0], away, s11.level.Drag, () => s11.level.addEgg(0));
		Assert.Equal(egg, s11.level.Eggs[0].position);
		Assert.Equal(0, s11.level.ecount);

		Scene<Level12> s12 = Play.LoadLevel12();
		Vector3 mango = s12.level.Mango[0].position;
		s12.Drag(s12.level.Mango[0], away, s12.level.Drag, () => s12.level.addMango(0));
		Assert.Equal(mango, s12.level.Mango[0].position);
		Assert.Equal(0, s12.level.mcount);
	}

	[Fact]
	public void Level2BagDroppedAwayStaysWhereItWasLetGo()
	{
		Scene<Level2> s = Play.LoadLevel2();
		// padBag starts hidden and shut, so Set8 runs first. The check against away only holds if
		// the drag got through and the bag was then left where it was let go.
		s.level.Set8();
		s.Drag(s.level.padBag[0], away, s.level.Set8a, s.level.Set9);
		Assert.Equal(away, s.level.padBag[0].position);
		Assert.False(s.level.loads[0].activeSelf);
	}

	[Fact]
	public void CheckHitIgnoresTheOrderOfItsArguments()
	{
		Scene<Level3> s = Play.LoadLevel3();
		Transform target = s.level.bagHit, bag = s.level.bags[0];
		((RectTransform)target).sizeDelta = new Vector2(300, 300);
		// The bag's centre lies outside the target, but its edge overlaps it.
		bag.position = new Vector3(target.position.x + 190, target.position.y, 0);
		// The target is 300 wide and the bag 100. The centres are 190 apart and 2 × 190 = 380 <
		// 400, so the two overlap in either order.
		Assert.Equal(1, engine.checkHit(target, bag));
		Assert.Equal(1, engine.checkHit(bag, target));
		// Here the gap is 2 × 210 = 420, which is not below 400, so neither order counts as a hit.
		bag.position = new Vector3(target.position.x, target.position.y + 210, 0);
		Assert.Equal(0, engine.checkHit(target, bag));
		Assert.Equal(0, engine.checkHit(bag, target));
	}

	[Fact]
	public void OnlyTheUnlockedPileTakesADrag()
	{
		Scene<Level2> s = Play.LoadLevel2();
		Level2 l = s.level;
		// After Set7, padGrass[1] refuses the drag and stays put while still seen, but padGrass[0]
		// takes it and shows padBag[0].
		l.Set7();
		Vector3 locked = l.padGrass[1].position;
		Assert.False(s.Drag(l.padGrass[1], l.padBag[1].position, null, () => l.SetGrouping(1)));
		Assert.Equal(locked, l.padGrass[1].position);
		// Locked, but still seen.
		Assert.Equal(1, l.padGrass[1].GetComponent<CanvasGroup>().alpha);
		Assert.True(s.Drag(l.padGrass[0], l.padBag[0].position, null, () => l.SetGrouping(0)));
		Assert.Equal(1, l.padBag[0].GetComponent<CanvasGroup>().alpha);
	}

	[Fact]
	public void Level1FillsTheTubRoundByRound()
	{
		Scene<Level1> s = Play.LoadLevel1();
		foreach (string fill in new[] { "Fill1", "Fill2", "Fill3" })
		{
			Play.Round(s);
			// The tub's state moves up one fill per round, and the panel stays hidden until all
			// three rounds are done.
			Assert.Equal(fill, s.level.tubAnimation.state);
			Assert.Equal(0, Panel());
			s.Wait(2);
		}
		Assert.Equal(3, s.level.round);
		// After the third round HitObj1 no longer takes a tap, so a fourth round cannot start.
		Assert.False(s.Tap(s.level.HitObj1, s.level.Set1));
	}

	[Fact]
	public void Level8HammerDropGoesToTheRailCurNoNames()
	{
		Scene<Level8> s = Play.LoadLevel8();
		// With curNo at 2, a drop on rail1_hit plays nothing on Hammer_ani1 (Animator.state starts
		// null) and leaves the hammer at nailPos[0]. A drop on rail2_hit plays HammerFence.
		s.level.curNo = 2;
		s.Drag(s.level.Hammer, s.level.rail1_hit.position, s.level.hammerMove, s.level.hammerDrop);
		Assert.Null(s.level.Hammer_ani1.state);
		Assert.Equal(s.level.nailPos[0], s.level.Hammer.position);
		s.Drag(s.level.Hammer, s.level.rail2_hit.position, s.level.hammerMove, s.level.hammerDrop);
		Assert.Equal("HammerFence", s.level.Hammer_ani2.state);
	}

	[Fact]
	public void Level12FinishesOnlyWithBothBasketsFull()
	{
		Scene<Level12> s = Play.LoadLevel12();
		for (int i = 0; i < 4; i++) s.Drag(s.level.Jack[i], s.level.Hit2.position, s.level.Drag, () => s.level.addJack(i));
		// 3.5 s is longer than Play.Level12 waits for the panel, yet with no mangos dropped the
		// panel stays hidden.
		s.Wait(3.5f);
		Assert.Equal(0, Panel());
	}
}
