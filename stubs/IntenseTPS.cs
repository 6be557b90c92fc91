// Stand-in for the shooter package (IntenseTPS): only the members the scripts call.
using System.Collections.Generic;
using UnityEngine;

namespace IntenseTPS
{
	public class PlayerAtts : MonoBehaviour
	{
		public List<GameObject> weapons = new List<GameObject>();
	}
}

namespace IntenseTPS.Common
{
	public class Health : MonoBehaviour
	{
		public float health;
		public float maxHealth;
	}
}
