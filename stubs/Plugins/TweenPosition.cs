// Stand-in for the TweenPosition component of the NGUI tween library: moves its object's local
// position from `from` to `to` over `duration` seconds while enabled.
using System;
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;

	float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localPosition = Vector3.Lerp(from, to, duration <= 0 ? 1 : Math.Min(1, elapsed / duration));
	}
}
