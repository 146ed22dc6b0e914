/*
 * Holds scene references and prefabs that other scripts reach through the static instance set in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonoUtils : MonoBehaviour
{
	public Text letter;

	public Cell cell;

	public LineWord lineWord;

	public Transform textFlyTransform;

	public GameObject rubyFly;

	public GameObject levelButton;

	public GameObject lizi;

	public static MonoUtils instance;

	void Awake()
	{
		instance = this;
	}
}
