/*
 * Defuse progress bar: while the player stands at a bomb, it fills over timeBombDeactivate seconds
 * and completes baseQuest when full. Leaving that bomb hides the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderBomb : MonoBehaviour
{
	public static SliderBomb instance;
	private Slider slider;
	private float maxTime;
	private float lastTime = 0f;
	public BaseQuest baseQuest;
	private Bombs bombs;

	void Awake()
	{
		// instance is set in Awake, before Start hides the object, so Bombs can still reach it
		// while it is inactive.
		instance = this;
		slider = GetComponent<Slider>();
	}

	void Start()
	{
		gameObject.SetActive(false);
	}

	public void OnEnter(Bombs bombs)
	{
		this.bombs = bombs;
		slider.maxValue = bombs.timeBombDeactivate;
		slider.value = 0f;
		maxTime = bombs.timeBombDeactivate;
		lastTime = 0f;
		gameObject.SetActive(true);
	}

	public void OnExit(Bombs bombs)
	{
		// Only the bomb being defused can close the bar, so leaving an overlapping bomb has no
		// effect.
		if(bombs == this.bombs)
		{
			gameObject.SetActive(false);
		}
	}

	void Update()
	{
		// A destroyed or unset bomb closes the bar.
		if(!bombs)
		{
			gameObject.SetActive(false);
			return;
		}

		lastTime += Time.deltaTime;
		slider.value = lastTime;

		if(lastTime >= maxTime)
		{
			baseQuest.Completed(true);
			gameObject.SetActive(false);
		}
	}
}
