// Stand-in for the minimap package: the minimap's target and its items' icons. Nothing is drawn.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public void HideItem() => Debug.Log("Minimap icon hidden: " + name);
}
