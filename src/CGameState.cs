using UnityEngine;

/// <summary>
/// Kept only while the app runs.
/// </summary>
public class CGameState
{
    // Loaded friend avatars by friend index.
    public static Sprite[] friendAvatars = new Sprite[100];
}
