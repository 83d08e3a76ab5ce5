using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes the effect also run outside play mode.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Sepia Tone")]
public class SepiaToneEffect : ImageEffectBase
{
	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		// Applies the inherited material's shader to the whole frame in one blit.
		Graphics.Blit (source, destination, material);
	}
}
