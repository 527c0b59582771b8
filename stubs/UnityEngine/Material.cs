// Stand-in for Unity's Material: a colour.
namespace UnityEngine;

public class Material : Object
{
	public Color color;

	public Material(Shader shader) { }
}
