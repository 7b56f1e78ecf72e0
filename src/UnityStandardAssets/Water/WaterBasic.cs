/*
 * Each frame, including in edit mode, scrolls the shared water material's waves by writing a
 * time-based offset to _WaveOffset.
 */
using UnityEngine;
namespace UnityStandardAssets.Water
{
	[ExecuteInEditMode]
	public class WaterBasic : MonoBehaviour {
		
		void Update () {
			Renderer r;
			r = GetComponent<Renderer>();
			
			if (!r)
				return;
			
			var mat = r.sharedMaterial;
			
			if (!mat)
				return;
			
		
			var v = mat.GetVector("WaveSpeed");
			var scale = mat.GetFloat("_WaveScale");
			
			var waveSpeed = Time.time / 20f;
			var offset = v * ( waveSpeed * scale);
			// For example, at time 40 with scale 0.5 and speed x 2, x is 2·(2·0.5) = 2, which
			// wraps to 0.
			var offsetClamped = new Vector4 (Mathf.Repeat (offset.x, 1.0f), Mathf.Repeat (offset.y, 1.0f), Mathf.Repeat (offset.z, 1.0f), Mathf.Repeat (offset.w,1.0f));
			
			mat.SetVector ("_WaveOffset", offsetClamped);	
		}
	}
}
