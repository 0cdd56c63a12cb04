using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Show counts the time down while the timer shows, then hides it and calls back. Switched on
/// without Show, it just shows until switched off.
/// </summary>
public class Timer : MonoBehaviour
{
	float timeLeft;
	UnityAction callback;

	public void Show(float time, UnityAction _callback)
	{
		timeLeft = time;
		callback = _callback;
	}

	void Update()
	{
		if (callback == null)
			return;
		timeLeft -= Time.deltaTime;
		if (timeLeft > 0)
			return;
		UnityAction done = callback;
		callback = null;
		gameObject.SetActive(false);
		done();
	}
}
