/*
 * Holds editable multiline messages for ending by health, by time, or by an opponent finishing
 * first.
 */
using UnityEngine;

public class TextManager : ALRORIOSingleton<TextManager>
{
    [Multiline] public string EndByHealth = "You bumped into something, and have to restart.";
    [Multiline] public string EndByTime ="You ran out of time, and have to restart.";
    [Multiline] public string EndByOponent = "Oponent did it before you haha!!";
}
