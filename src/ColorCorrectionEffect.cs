/*
 * Each frame, binds the ramp texture to the inherited material and blits the camera image through
 * it.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : ImageEffectBase
{
	public Texture textureRamp;

	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination)
    {
		material.SetTexture ("_RampTex", textureRamp);

        Graphics.Blit(source, destination, material);
	}
}
