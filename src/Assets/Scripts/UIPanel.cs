/*
 * A UIBase with nothing of its own; Scenes gives one to every panel, and Player.Show lists the
 * active objects that carry it.
 */
using UnityEngine;

public class UIPanel : UIBase 
{
}
