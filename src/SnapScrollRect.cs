/*
 * Behaves exactly as ScrollRect, since this subclass adds no members.
 */
using UnityEngine.UI;

public class SnapScrollRect : ScrollRect
{
}
