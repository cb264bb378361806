using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// Plays each level as a child would, on the stand-in of stubs/, and prints what the player would
/// see. The Load methods hold what each level's scene holds: the array sizes and what starts
/// hidden.
/// </summary>
public static class Play
{
	public static readonly string[] levels = { "ExitPanel", "Level1", "Level2", "Level3", "Level8", "Level9", "Level10", "Level11", "Level12" };

	public static void Main(string[] args)
	{
		// A name that is not a public method of Play makes GetMethod return null and Invoke throw.
		// A method that takes parameters, such as Round or Rail, cannot be named here.
		foreach (string name in args.Length > 0 ? args : levels) typeof(Play).GetMethod(name).Invoke(null, null);
	}

	static void Print<T>(Scene<T> s, string outcome) where T : MonoBehaviour, new()
	{
		// Find skips inactive objects, and explode is the panel each Scene makes hidden at load.
		// Only an alpha of exactly 1 counts as shown.
		float panel = GameObject.Find("explode").GetComponent<CanvasGroup>().alpha;
		Console.WriteLine(typeof(T).Name + ": " + outcome + "; success panel " + (panel == 1 ? "shown" : "hidden"));
	}

	static string Shown(Transform obj)
	{
		// A piece caught halfway through a fade reads as hidden, since only an alpha of exactly 1
		// counts.
		return obj.GetComponent<CanvasGroup>().alpha == 1 ? "shown" : "hidden";
	}

	public static string SpriteOf(Transform obj)
	{
		// Sprites made at load are named after their field and index, such as "pumpkin[8]", so the
		// name tells which array entry a piece now shows.
		return obj.GetComponent<Image>().sprite.name;
	}

	static Action Step(object level, string name)
	{
		// Binds the level's method of that name as an Action, so loops can choose steps by a name
		// built from an index. A name with no matching parameterless method makes CreateDelegate
		// throw.
		return (Action)Delegate.CreateDelegate(typeof(Action), level, name);
	}

	public static Scene<ExitPanel> ExitPanel()
	{
		// Panel starts hidden and shut to taps, so only the Escape press can open it.
		Scene<ExitPanel> s = new Scene<ExitPanel>(new[] { "Panel" });
		s.Press(KeyCode.Escape);
		string escape = Shown(s.level.Panel);
		// This tap gets through only if Escape opened the panel. Otherwise Tap returns false and
		// QuitPanel never runs.
		s.Tap(s.level.Panel, s.level.QuitPanel);
		string quitPanel = Shown(s.level.Panel);
		// Escape reopens the panel so that the ExitApp tap can reach it.
		s.Press(KeyCode.Escape);
		s.Tap(s.level.Panel, s.level.ExitApp);
		Console.WriteLine("ExitPanel: Escape, panel " + escape + "; QuitPanel, panel " + quitPanel + "; ExitApp, " + (s.quit ? "quit" : "still running"));
		return s;
	}

	public static Scene<Level1> LoadLevel1()
	{
		// Every field named here starts hidden and shut to taps until one of the level's own steps
		// opens it.
		return new Scene<Level1>(new[] { "HitObj2", "HitObj3", "HitObj4", "HitObj5", "HitObj6", "Arrow2", "Arrow3", "Arrow4", "wellbuck", "wellFull", "wellBucket" });
	}

	public static void Round(Scene<Level1> s)
	{
		Level1 l = s.level;
		s.Tap(l.HitObj1, l.Set1);
		s.Tap(l.HitObj2, l.Set2);
		s.Tap(l.HitObj3, l.Set3);
		// Each 1.1 s wait runs about 66 frames of 1/60 s, so whatever the earlier taps set going
		// in time can finish first. A tap on a piece that is still shut is dropped by Tap without
		// any error, so a shorter wait would skip it silently.
		s.Wait(1.1f);
		s.Tap(l.HitObj4, l.Set5);
		s.Wait(1.1f);
		s.Tap(l.HitObj5, l.Set7);
		s.Tap(l.HitObj6, l.Set8);
	}

	public static Scene<Level1> Level1()
	{
		Scene<Level1> s = LoadLevel1();
		for (int round = 1; round <= 3; round++)
		{
			Round(s);
			s.Wait(2);
		}
		s.Wait(1);
		Print(s, "round " + s.level.round + ", the tub's last fill " + s.level.tubAnimation.state);
		return s;
	}

	public static Scene<Level2> LoadLevel2()
	{
		// Each (field, size) pair sets an array's length. Any array field left out gets length 0,
		// because Array.Find returns the default pair.
		return new Scene<Level2>(new[] { "Machine2", "Arrow2", "ArrowT", "ArrowTa", "Btn2", "btnLst", "padGrass", "padBag", "arrows", "wheat1", "wheat2", "loads" }, ("padGrass", 6), ("padBag", 6), ("arrows", 6), ("loads", 6));
	}

	public static Scene<Level2> Level2()
	{
		Scene<Level2> s = LoadLevel2();
		Level2 l = s.level;
		s.Tap(l.Btn1, l.Set1);
		s.Wait(2.5f);
		s.Tap(l.Btn1, l.Set1);
		s.Tap(l.Btn2, l.Set5);
		s.Wait(2.5f);
		// Drag calls the drop lambda before it returns, while i still holds this pass's value, so
		// the shared loop variable gives the right index.
		for (int i = 0; i < 6; i++) s.Drag(l.padGrass[i], l.padBag[i].position, null, () => l.SetGrouping(i));
		// begins[i] and drops[i] make up one bag's pair: bag 0 runs Set8a then Set9, and bag 5
		// runs Set18a then Set19.
		Action[] begins = { l.Set8a, l.Set10a, l.Set12a, l.Set14a, l.Set16a, l.Set18a };
		Action[] drops = { l.Set9, l.Set11, l.Set13, l.Set15, l.Set17, l.Set19 };
		for (int i = 0; i < 6; i++) s.Drag(l.padBag[i], l.truck_hit.position, begins[i], drops[i]);
		s.Tap(l.btnLst, l.Set19ab);
		s.Wait(4.1f);
		Print(s, Array.FindAll(l.loads, load => load.activeSelf).Length + " bags loaded, the truck " + l.Truck.state);
		return s;
	}

	public static Scene<Level3> LoadLevel3()
	{
		return new Scene<Level3>(new[] { "Arrow1", "Arrow2", "Arrow3", "bags", "Bails", "Btn1" }, ("bags", 6), ("bagPos", 6), ("Bails", 6));
	}

	public static Scene<Level3> Level3()
	{
		Scene<Level3> s = LoadLevel3();
		Level3 l = s.level;
		// Drag does nothing on a piece that is still shut to taps, so these 5 s (300 frames) come
		// before the first bag is dragged.
		s.Wait(5);
		// Step names follow the index: bag 0 runs Set1a then Set2, and bag 5 runs Set6a then Set7,
		// which leaves Set8 for the button.
		for (int i = 0; i < 6; i++) s.Drag(l.bags[i], l.bagHit.position, Step(l, "Set" + (i + 1) + "a"), Step(l, "Set" + (i + 2)));
		s.Tap(l.Btn1, l.Set8);
		s.Wait(4.5f);
		Print(s, Array.FindAll(l.Bails, bale => bale.activeSelf).Length + " bales unloaded, the truck " + l.truck_ani.state);
		return s;
	}

	public static Scene<Level8> LoadLevel8()
	{
		return new Scene<Level8>(new[] { "Arrow2", "Arrow3", "Arrow4", "Arrow5", "Arrow6", "Arrow7", "Rail1", "Rail2", "Rail3", "Rail4", "nail" }, ("nail", 8));
	}

	/// <summary>
	/// Rail k (0 to 3): its rail piece and two nails onto its hit area, then the hammer.
	/// </summary>
	public static void Rail(Scene<Level8> s, int k)
	{
		Level8 l = s.level;
		Transform hit = new[] { l.rail1_hit, l.rail2_hit, l.rail3_hit, l.rail4_hit }[k];
		Transform[] nails = { l.Nail1, l.Nail2, l.Nail3, l.Nail4, l.Nail5, l.Nail6, l.Nail7, l.Nail8 };
		// The rail pieces are listed as Drail2, Drail1, Drail3, Drail4, so rail 0 starts with
		// Drail2. Rail k takes nails 2k and 2k+1.
		Transform[] pieces = { new[] { l.Drail2, l.Drail1, l.Drail3, l.Drail4 }[k], nails[2 * k], nails[2 * k + 1] };
		// Piece j of rail k runs Set(10k+2j+1)a, then Set(10k+2j+2). For example, rail 1's second
		// nail (j = 2) runs Set15a, then Set16.
		for (int j = 0; j < 3; j++) s.Drag(pieces[j], hit.position, Step(l, "Set" + (10 * k + 2 * j + 1) + "a"), Step(l, "Set" + (10 * k + 2 * j + 2)));
		s.Drag(l.Hammer, hit.position, l.hammerMove, l.hammerDrop);
		s.Wait(3.375f);
	}

	public static Scene<Level8> Level8()
	{
		Scene<Level8> s = LoadLevel8();
		for (int k = 0; k < 4; k++) Rail(s, k);
		s.Wait(3);
		Print(s, Array.FindAll(s.level.nail, nail => nail.alpha == 1).Length + " nails shown");
		return s;
	}

	public static Scene<Level9> Level9()
	{
		// fruit is static and the Scene constructor leaves it alone, so it would keep the last
		// run's count without this reset.
		global::Level9.fruit = 0;
		Scene<Level9> s = new Scene<Level9>(new string[0], ("pumpkin", 9));
		s.Frame();
		// The pumpkins are picked outside these scripts: the count rises one a frame.
		while (global::Level9.fruit < 9)
		{
			global::Level9.fruit++;
			s.Frame();
		}
		s.Wait(3);
		Print(s, "the basket shows " + SpriteOf(s.level.basket));
		return s;
	}

	public static Scene<Level10> LoadLevel10()
	{
		return new Scene<Level10>(new[] { "Arrows", "ArrowP", "ArrowT", "ArrowB", "babyFeed", "pig" }, ("Arrows", 6), ("baby", 6), ("babyTurn", 2), ("babyPos", 6), ("bFeed", 6));
	}

	public static Scene<Level10> Level10()
	{
		Scene<Level10> s = LoadLevel10();
		Level10 l = s.level;
		for (int i = 0; i < 6; i++) s.Drag(l.baby[i], l.pigHit.position, l.babyDrag, l.babyDrop);
		s.Drag(l.Tub, l.bowlHit.position, l.bowlDrag, l.bowlDrop);
		s.Wait(3);
		Print(s, l.babyCount + " piglets fed, the bowl " + SpriteOf(l.Bowl) + ", the pig " + Shown(l.pig) + " and " + l.pig_ani.state);
		return s;
	}

	public static Scene<Level11> LoadLevel11()
	{
		return new Scene<Level11>(new string[0], ("Eggs", 10), ("eggSprite", 10), ("eggPos", 10));
	}

	public static Scene<Level11> Level11()
	{
		Scene<Level11> s = LoadLevel11();
		Level11 l = s.level;
		for (int i = 0; i < 10; i++) s.Drag(l.Eggs[i], l.eggHit.position, l.Drag, () => l.addEgg(i));
		s.Wait(3);
		Print(s, "the basket shows " + SpriteOf(l.Basket));
		return s;
	}

	public static Scene<Level12> LoadLevel12()
	{
		// jacks and mangos each hold one sprite more than there are fruits: 5 sprites for 4 jacks
		// and 9 for 8 mangos.
		return new Scene<Level12>(new string[0], ("Jack", 4), ("Mango", 8), ("jackPos", 4), ("mangoPos", 8), ("mangos", 9), ("jacks", 5));
	}

	public static Scene<Level12> Level12()
	{
		Scene<Level12> s = LoadLevel12();
		Level12 l = s.level;
		// As in Level2, the drop lambda runs inside Drag, so i is still this pass's index.
		for (int i = 0; i < 4; i++) s.Drag(l.Jack[i], l.Hit2.position, l.Drag, () => l.addJack(i));
		for (int i = 0; i < 8; i++) s.Drag(l.Mango[i], l.Hit1.position, l.Drag, () => l.addMango(i));
		s.Wait(3);
		Print(s, "the baskets show " + SpriteOf(l.Basket2) + " and " + SpriteOf(l.Basket1));
		return s;
	}
}
