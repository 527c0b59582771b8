// Stand-in for NGUI's Spin: turns its transform while enabled.
using UnityEngine;

public class Spin : MonoBehaviour
{
	public Vector3 rotationsPerSecond;

	void Update()
	{
		var e = transform.localRotation.eulerAngles + rotationsPerSecond * (360f * Time.deltaTime);
		transform.localRotation = Quaternion.Euler(e.x, e.y, e.z);
	}
}
