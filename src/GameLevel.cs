using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using UnityEngine.Assertions;
using System.Xml.Serialization;
using DG.Tweening;
using static CurrencyController;
#if UNITY_EDITOR
using UnityEditor;
#endif

[System.Serializable]
public class GameLevel : ScriptableObject
{
    public string word;
    public string answers;
    public string validWords;
}
