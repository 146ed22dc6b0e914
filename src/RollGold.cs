/*
 * Spins three reel objects about their X axis to random digits and logs the resulting three-digit
 * number. Text starts OnClickSlotMachine, which picks one digit per reel and runs a StartRun
 * coroutine for each reel, lasting 3, 4 and 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class RollGold : MonoBehaviour 
{
	public GameObject slotOneObj;
	public GameObject slotTwoObj;
	public GameObject slotTreObj;

	int[] slotOneNumber = new int[10]{0,1,2,3,4,5,6,7,8,9};
	int[] slotTwoNumber = new int[10]{0,1,2,3,4,5,6,7,8,9};
	int[] slotThrNumber = new int[10]{0,1,2,3,4,5,6,7,8,9};

	IEnumerator OnClickSlotMachine()
	{
		int x = Random.Range (0, 10);
		int y = Random.Range (0, 10);
		int z = Random.Range (0, 10);
		// Each digit adds 45 degrees: digit 3 gives 705 + 135 = 840, so that reel turns from 345
		// to 840 degrees.
		int defaultRot = 705;
		StartCoroutine (StartRun(slotOneObj,345,defaultRot+45*x,3));
		StartCoroutine (StartRun(slotTwoObj,345,defaultRot+45*y,4));
		StartCoroutine (StartRun(slotTreObj,345,defaultRot+45*z,5));
		yield return new WaitForSeconds (1);
		Debug.Log (slotOneNumber[x] * 100 + slotTwoNumber[y] * 10 + slotThrNumber[z]);

	}

	IEnumerator StartRun(GameObject obj, float startAngles, float dstAngles,float runTime)
	{
		Quaternion rotation = Quaternion.identity;
		float startTime = Time.realtimeSinceStartup;
		float elapsedTime = 0;

		while(elapsedTime <= runTime)
		{
			elapsedTime = Time.realtimeSinceStartup - startTime;

			// The fraction is clamped to 1, and the angle is set exactly after the loop, so the
			// reel always stops on dstAngles.
			rotation.eulerAngles = new Vector3(startAngles + (dstAngles - startAngles) * Mathf.Min(elapsedTime / runTime, 1f), 0, 0);
			obj.transform.rotation = rotation;
			yield return new WaitForSeconds(0.01f);
		}
		rotation.eulerAngles = new Vector3(dstAngles,0,0);
		obj.transform.rotation = rotation;
		yield return null;
	}

	public void Text()
	{
		StartCoroutine (OnClickSlotMachine ());
	}
}
