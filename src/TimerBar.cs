using UnityEngine;

/// <summary>
/// Counts down the time for one answer. The bar's x scale goes from 1 at the start to 0 at time up.
/// </summary>
public class TimerBar : MonoBehaviour
{
	public float seconds = 10;
	public GameObject bar;

	private float timeLeft;
	private bool running;

	public void StartTimer()
	{
		timeLeft = seconds;
		running = true;
	}

	void Update()
	{
		if (!running)
			return;

		timeLeft = Mathf.Max(timeLeft - Time.deltaTime, 0);
		Vector3 scale = bar.transform.localScale;
		scale.x = timeLeft / seconds;
		bar.transform.localScale = scale;

		if (timeLeft == 0)
		{
			running = false;
			BattleManager.Instance.TimeUp();
		}
	}
}
