using System;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// Empty component; adding it changes nothing by itself.
/// </summary>
[Serializable]
public class Game_DigitPanel : MonoBehaviour
{
}
