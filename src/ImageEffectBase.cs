using UnityEngine;

/// <summary>
/// Base of the camera image effects: each draws the frame through the material made from its shader.
/// </summary>
public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	private Material m_Material;

	// Made from the shader on first use.
	protected Material material
	{
		get
		{
			if (m_Material == null)
				m_Material = new Material (shader);
			return m_Material;
		}
	}
}
