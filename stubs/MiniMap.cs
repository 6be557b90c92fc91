// Stand-in for the minimap package: the map follows m_Target; an item's Graphic is its icon object.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
	public GameObject Graphic;
}

public class bl_IconItem : MonoBehaviour
{
	/// <summary>Removes the icon object.</summary>
	public void DestroyIcon(bool immediate)
	{
		Destroy(gameObject);
	}
}
