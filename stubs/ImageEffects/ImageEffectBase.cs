// Stand-in for Unity Standard Assets image effects: ImageEffectBase, the camera effect base holding the effect's material.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;

	Material m_Material;

	protected Material material
	{
		get
		{
			if (m_Material == null) m_Material = new Material(shader);
			return m_Material;
		}
	}
}
