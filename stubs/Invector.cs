// Stand-in for the on-foot character controller package (Invector): only the members the scripts call.
using UnityEngine;

namespace Invector
{
	public class vCharacter : MonoBehaviour
	{
		public float currentHealth;
		public float maxHealth;
	}
}

namespace Invector.CharacterController
{
	/// <summary>The on-foot controller.</summary>
	public class vThirdPersonController : Invector.vCharacter
	{
	}
}
