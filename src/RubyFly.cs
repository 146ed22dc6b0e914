/*
 * Shrinks and destroys a flown ruby, crediting 1 to the balance.
 */
using UnityEngine;

public class RubyFly : MonoBehaviour {
	public void OnMoveComplete(){
		iTween.ScaleTo(gameObject, Vector3.zero, 0.15f);
		Destroy(gameObject, 0.2f);
		CurrencyController.CreditBalance(1);
	}
}
