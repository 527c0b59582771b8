// Stand-in for Unity's WaitForSeconds: a coroutine's wait in Time.time.
namespace UnityEngine;

public class WaitForSeconds
{
	internal readonly float seconds;

	public WaitForSeconds(float seconds) => this.seconds = seconds;
}
