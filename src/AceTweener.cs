using UnityEngine;

/// <summary>Moves its object's localPosition from tweenBegin to tweenFinish over duration seconds, frame by frame.</summary>
public class AceTweener : MonoBehaviour
{
	public Vector3 tweenBegin;
	public Vector3 tweenFinish;
	public float duration = 1f;
	float elapsed;
	bool running;

	public void beginTween()
	{
		transform.localPosition = tweenBegin;
		elapsed = 0f;
		running = true;
	}

	void Update()
	{
		if (!running)
			return;
		elapsed += Time.deltaTime;
		transform.localPosition = Vector3.Lerp(tweenBegin, tweenFinish, elapsed / duration);
		running = elapsed < duration;
	}
}
