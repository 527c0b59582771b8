// Stand-in for Unity's Shader: only a name.
namespace UnityEngine;

public class Shader : Object
{
	Shader(string name) => this.name = name;

	public static Shader Find(string name) => new Shader(name);
}
