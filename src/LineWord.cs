/*
 * A MonoBehaviour that adds no members beyond those it inherits.
 */
using UnityEngine;

public class LineWord : MonoBehaviour
{
}
