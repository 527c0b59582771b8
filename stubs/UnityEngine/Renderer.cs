// Stand-in for Unity's Renderer: one material.
namespace UnityEngine;

public class Renderer : Component
{
	public Material material { get; set; }
}
