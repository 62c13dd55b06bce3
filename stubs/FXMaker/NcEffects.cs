// Stand-in for FXMaker (NcParticleSystem, NcDuplicator, NcDetachParent: the fields the game reads): own small code, not the plugin.
using UnityEngine;

public class NcParticleSystem : MonoBehaviour
{
	public bool m_bBurst;
	public float m_fDurationStartTime;
	public int m_nCreateCount;
}

public class NcDuplicator : MonoBehaviour
{
	public float m_fDuplicateTime = 0.1f;
	public int m_nDuplicateCount = 3;
}

public class NcDetachParent : MonoBehaviour { }
