/*
 * A UIBase with no members of its own; it only carries the screen rectangle it inherits.
 */
using UnityEngine;

public class UIDrawTexture : UIBase 
{
}
