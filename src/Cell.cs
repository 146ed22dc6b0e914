/*
 * A MonoBehaviour with no members beyond those it inherits.
 */
using UnityEngine;

public class Cell : MonoBehaviour
{
}
