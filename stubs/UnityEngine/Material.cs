// Stand-in for Unity's Material: a shader and a colour.
namespace UnityEngine;

public class Material : Object
{
	public Shader shader;
	public Color color = Color.white;

	public Material(Shader shader)
	{
		this.shader = shader;
		name = shader?.name;
	}

	public Material(Material source)
	{
		shader = source.shader;
		color = source.color;
		name = source.name;
	}
}
