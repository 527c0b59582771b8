// Stand-in for Unity's Renderer: one material (sharedMaterial is the same).
namespace UnityEngine;

public class Renderer : Component
{
	public Material material { get; set; }
	public Material sharedMaterial { get => material; set => material = value; }
}
