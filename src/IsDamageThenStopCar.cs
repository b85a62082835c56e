/*
 * Checks a quest car's CarLife every frame. When health drops to minHealth it stops the engine,
 * removes AI driving and may spawn a hostile NPC beside the car. At zero health it completes the
 * current quest as a success, and it removes itself when any quest completes.
 */
using UnityEngine;

[RequireComponent(typeof(CarLife))]
[RequireComponent(typeof(RCC_CarControllerV3))]
public class IsDamageThenStopCar : MonoBehaviour {

	public GameObject goPrefabNPS;

	private CarLife carLife;
	private RCC_AICarController m_RCC_AICarController;
	public float minHealth = 480f;

	void Awake()
	{
		carLife = GetComponent<CarLife>();
	}

	void OnEnable()
	{
		GTAQuestSystem.OnQuestCompleted += QuestComplete;
	}

	void OnDisable()
	{
		GTAQuestSystem.OnQuestCompleted -= QuestComplete;
	}

	private void QuestComplete(bool result)
	{
		// Destroys only this component, not the car.
		Destroy(this);
	}

	// Update is called once per frame
	void Update () 
	{
		OnDamge();
	}

	void OnDamge()
	{
		if(carLife.Lifes <= minHealth)
		{
			// The AI controller is fetched lazily. Once destroyed it reads as false, so the
			// stop-and-spawn block runs only on the first frame below minHealth.
			if(!m_RCC_AICarController)
			{
				m_RCC_AICarController = GetComponent<RCC_AICarController>();
			}

			if(m_RCC_AICarController)
			{
				RCC_CarControllerV3 carController = GetComponent<RCC_CarControllerV3>();
				if(carController)
				{
					carController.KillOrStartEngine();
					carController.canControl = false;
					carController.sleepingRigid = true;
					carController.steerInput = 0f;
					carController.gasInput = 0f;
				}

				if(m_RCC_AICarController)
				{
					Destroy(m_RCC_AICarController);
					carController.AIController = false;
					carController.steerInput = 0f;
					carController.gasInput = 0f;
				}
				
				if(goPrefabNPS)
				{
					// The NPC appears one unit to the root's right or left. A Range(0,100) value
					// above 50 picks right: 49 of the 100 outcomes.
					Vector3 pos = transform.root.position + (UnityEngine.Random.Range(0,100) > 50? transform.root.right: -transform.root.right);
					
					GameObject npc = Instantiate(goPrefabNPS);
					npc.transform.position = pos;
					AIChar ai = npc.GetComponent<AIChar>();
					ai.SpeedCharacter = 1f;
					ai.SetAttakedTarged(MainPlayer.instance.transform);
				}
			}
		}

		// Completing the quest raises OnQuestCompleted, which destroys this component.
		if(carLife.Lifes <= 0)
		{
			GTAQuestSystem.inst.GetCurrentQuest().Completed(true);
		}
	}
}
