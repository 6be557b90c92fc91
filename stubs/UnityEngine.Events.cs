// Engine stand-in: one type, so that the scripts' using of this namespace resolves.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
