using UnityEngine;
/// <summary>
/// 样例场景中的下雪效果控制ui
/// </summary>
public class SnowView : MonoBehaviour
{
	public MeshRenderer[] Mesh;
	public Material[] Mat;
	public GameObject[] Mod;
	private Material[] m_OrgMat;

	private bool m_bShowSnow;

	/// <summary>
	/// Set in Awake; until then the static members do nothing or report false.
	/// </summary>
	private static SnowView Inst;

	void Awake()
	{
		Inst = this;
		// Keeps each mesh's own material, for turning the snow off again.
		m_OrgMat = new Material[Mesh.Length];
		for (int i = 0; i != Mesh.Length; ++i)
		{
			m_OrgMat[i] = Mesh[i].material;
		}
	}
	public static void ChangeView()
	{
		if (Inst == null)
		{
			return;
		}
		Inst.InnerChangeView();
	}

	public static bool IsShowSnow
	{
		get
		{
			if (Inst == null)
			{
				return false;
			}
			return Inst.m_bShowSnow;
		}
	}

	/// <summary>
	/// Each call flips the state, so calls must alternate to restore the original look.
	/// </summary>
	private void InnerChangeView()
	{
		m_bShowSnow = !m_bShowSnow;
		// Mat and the original materials are indexed by Mesh, so both need at least Mesh.Length
		// entries.
		Material[] mat = m_bShowSnow ? Mat : this.m_OrgMat;
		for (int i = 0; i != Mesh.Length; ++i)
		{
			Mesh[i].material = mat[i];
		}
		for (int i = 0; i != Mod.Length; ++i)
		{
			Mod[i].SetActive(m_bShowSnow);
		}
	}
}
