// Stand-in for the Unity 4 engine: rendering (Camera projection onto a 1280x720 Screen, renderers, materials, textures, shaders).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 in this stub, unlike Unity, which reports the current
		/// window or display size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		/// <summary>
		/// Read-only here and always taken from the fixed Screen size, whereas Unity's
		/// Camera.aspect can also be set.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// half height of the view at distance z
		float HalfHeight(float z) { return z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(l.z);
			return new Vector3((l.x / (h * aspect) + 1) * Screen.width / 2, (l.y / h + 1) * Screen.height / 2, l.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			Vector3 l = new Vector3((position.x / Screen.width * 2 - 1) * h * aspect, (position.y / Screen.height * 2 - 1) * h, position.z);
			return transform.position + transform.rotation * l;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(origin, origin - transform.position);
		}
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials { get; set; } = new Material[0];
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		internal List<Vector3> positions = new List<Vector3>();

		public void SetVertexCount(int count)
		{
			while (positions.Count < count) positions.Add(Vector3.zero);
			positions.RemoveRange(count, positions.Count - count);
		}

		public void SetPosition(int index, Vector3 position)
		{
			while (positions.Count <= index) positions.Add(Vector3.zero);
			positions[index] = position;
		}
	}

	public class Shader : Object
	{
		static Dictionary<string, float> globals = new Dictionary<string, float>();
		public static void SetGlobalFloat(string propertyName, float value) { globals[propertyName] = value; }
	}

	public class Material : Object
	{
		Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		internal Material() { }
		public Shader shader { get; set; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }
	}

	public class Texture : Object { }

	public class RenderTexture : Texture { }

	public static class Graphics
	{
		// nothing is drawn here
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
