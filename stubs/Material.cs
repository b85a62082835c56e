// Stand-in for the Unity engine's Material: it keeps the values it is given.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		/// <summary>
		/// The shader is ignored here, unlike Unity, where the material gets the shader's
		/// properties.
		/// </summary>
		public Material(Shader shader)
		{
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			return floats.TryGetValue(name, out float value) ? value : 0f;
		}

		public void SetVector(string name, Vector4 value)
		{
			vectors[name] = value;
		}

		public Vector4 GetVector(string name)
		{
			return vectors.TryGetValue(name, out Vector4 value) ? value : new Vector4();
		}
	}
}
