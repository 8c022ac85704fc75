// Stand-in for the standard image effects' base class: a behaviour with a shader and the material made from it.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material _material;

	public Material material
	{
		get
		{
			if (_material == null)
				_material = new Material(shader);
			return _material;
		}
	}
}
