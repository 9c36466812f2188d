using UnityEngine;

public class TimerObject : MonoBehaviour {

	public float time;
	public MenuController mc;

	bool timeIsUp = false;

	void Update()
	{
		if (mc.eventFinished || timeIsUp)
			return;

		time -= Time.deltaTime;
		if (time < 0f)
			time = 0f;

		mc.currentTimerLabel.text = "" + Mathf.Floor(time / 60).ToString("00") + ":" + Mathf.Floor(time % 60).ToString("00") + ":" + Mathf.Floor(time * 100 % 100).ToString("00");

		if (time <= 0f)
		{
			timeIsUp = true;
			mc.eventFinished = true;
			mc.timeisupParent.SetActive(true);
			mc.FailedEvent();
		}
	}

	void OnDisable()
	{
		if (timeIsUp)
			mc.timeisupParent.SetActive(false);
	}
}
