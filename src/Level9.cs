/*
 * Each frame while fruit is below 9, shows pumpkin[fruit] on the basket, so pumpkin needs nine
 * sprites. Once fruit reaches 9, EndGame reveals "explode" after three seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level9 : MonoBehaviour
{
	public virtual void Update()
	{
		if (fruit < 9)
		{
			addBasket();
		}
		else
		{
			StartCoroutine(EndGame(3));
		}
	}

	public virtual void addBasket()
	{
		engine.changeSprite(basket, pumpkin[fruit]);
	}

	public virtual IEnumerator EndGame(float time)
	{
		yield return new WaitForSeconds(time);
		GameObject Game = GameObject.Find("explode");
		Game.GetComponent<CanvasGroup>().alpha = 1f;
	}

	public static int fruit;
	public Sprite[] pumpkin;
	public Transform basket;
}
