/*
 * Shows the currency balance as text and refreshes it on each balance change. When a pending added
 * amount exists, it also starts a coroutine that counts a label up from the old value to the new
 * one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CurrencyBallance : MonoBehaviour
{
	public Text lable;
	int result;

	void Start()
	{
		UpdateBalance();

		CurrencyController.onBalanceChanged += OnBalanceChanged;
	}

	void UpdateBalance()
	{
		if (CurrencyController.Add > 0)
		{
			// StartCoroutine runs JumpNumber up to its first yield at once, so it reads Add before
			// the next line zeroes it.
			StartCoroutine(JumpNumber());
			CurrencyController.Add = 0;
		}
		gameObject.SetText( CurrencyController.GetBalance().ToString() );
	}

	void OnBalanceChanged()
	{
		UpdateBalance();
	}

	void OnDestroy()
	{
		CurrencyController.onBalanceChanged -= OnBalanceChanged;
	}

	IEnumerator JumpNumber()
	{
		Debug.Log ("金币");
		if (CurrencyController.change != 0 || CurrencyController.Old != 0 || CurrencyController.Add != 0)
		{
			int delta = (CurrencyController.change - CurrencyController.Old) / CurrencyController.Add;
			//定义刚开始的数字
			result = CurrencyController.Old;
			//循环叠加跳动数字
			for (int i = CurrencyController.Old; i < CurrencyController.change; i++)
			{
				result += delta;
				lable.text = result.ToString();
				yield return 1;
			}
			result = CurrencyController.change;
			lable.text = result.ToString();
			StopCoroutine(JumpNumber());
		}
	}
}
