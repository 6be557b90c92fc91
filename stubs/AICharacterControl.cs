// Stand-in for the civilians' AI character control: the scripts only set its speed.
using UnityEngine;

public class AICharacterControl : MonoBehaviour
{
	public float speedOfAI;
}
