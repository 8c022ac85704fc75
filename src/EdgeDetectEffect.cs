/*
 * Runs a color edge-detection material over each rendered frame and passes it the squared
 * threshold every frame.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Edge Detection (Color)")]
public class EdgeDetectEffect : ImageEffectBase {
	public float threshold = 0.2f;
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		
		material.SetFloat ("_Treshold", threshold * threshold);

		Graphics.Blit (source,destination,material);
	}
}
