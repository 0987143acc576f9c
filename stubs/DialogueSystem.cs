// Stand-in for the Dialogue System (namespace PixelCrushers.DialogueSystem): a usable object. A plain stand-in.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
	public class Usable : MonoBehaviour { }
}
