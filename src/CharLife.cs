using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Используется для интерфейса. Взять параметры - убавить параметры - убрать самого себя со сцены
/// </summary>
public class CharLife : MonoBehaviour,IFire {
	public Transform money;

	public event Action<float,float> OnHealthChanged;

	public static List<Transform> listChars = new List<Transform>();//Список всех существующих персонажей

	private float fireResistance;
	private float maxLife = 100;
	public float lifes = 10;//Индикатор здоровья
	public float maxFireResistance = 50;

	void OnEnable(){
		bool isFound = false;
		// Destroyed transforms compare equal to null, so their slots are reused before the list
		// grows.
		for(int i =0;i<listChars.Count;i++){
			if(listChars[i]==null){
				listChars[i] = transform;
				isFound = true;
				break;
			}
		}
		if(!isFound){
			listChars.Add(transform);
		}
		// Only characters without an enabled ThirdPersonUserControl get an NPC health bar.
		bool isPlayer = false;
		if(GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>()){
			if(GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>().enabled){
				isPlayer = true;
			}
		}if(!isPlayer){
			Healthbars.instance.SetTarget_NPS(transform);
		}
	}

	void OnDisable(){
		if(listChars.Contains(transform)){
			listChars.Remove(transform);
		}
	}

	public float MaxLife {
		get{
			return maxLife;
		}
	}

	public float MaxFireResistance {
		get {
			return maxFireResistance;
		}
	}

	public float FireResistance {
		get {
			return this.fireResistance;
		}
		set {
			this.fireResistance = value;
		}
	}
	
	void Start () {
		// As a root, its colliders resolve transform.root to this character in others' collisions.
		transform.SetParent(null);
	}

	void OnCollisionEnter(Collision c){//Если в контакте
		// Only the first contact counts. Example: a 1000 kg root body at 10 m/s deals 10; without
		// one, own speed 12 m/s deals 6. Only values above 5 apply.
		foreach(ContactPoint cp in c.contacts){
			float damageReceived = 0;
			if(cp.otherCollider.transform.root.GetComponent<Rigidbody>()!= null){
					damageReceived = cp.otherCollider.transform.root.GetComponent<Rigidbody>().velocity.magnitude
						*cp.otherCollider.transform.root.GetComponent<Rigidbody>().mass/1000f;}
				else{
					damageReceived = GetComponent<Rigidbody>().velocity.magnitude/2;
				}
				if(damageReceived>5f){
					SetDamage(damageReceived,1);
				}		
				return;
		}
	}

	/// <summary>
	/// наносит урон
	/// </summary>
	/// <param name="damage">величина урона</param>
	public void SetDamage(float damage, float knockDownProbability = 1){//Взять параметры
		// Without ThirdPersonCharacter or health no damage applies, so later hits on the dead stop here.
		if(!GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>() || lifes<=0){//Если нет скриптов - которые взаимодействуют с Enemy 
			return;
		}
		if(UnityEngine.Random.value < knockDownProbability) {
			GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>().SetIsStandable(false);
		}else{
			GetComponent<Animator>().SetTrigger("ResivePunch");
		}
		// Not clamped; health can go below zero.
		lifes-=damage;//Отнять здровье

		if (GetComponent<AIChar> ())
			GetComponent<AIChar> ().FigthingOn ();

		if(lifes<=0){//если здоровье закончилось

			GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>().SetIsStandable(false);//упасть


			bool isPlayer = false;
			// An enabled ThirdPersonUserControl marks the player; 100 experience is granted only
			// for AttakeOnPlayer characters.
			if(GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>() && GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>().enabled){
				isPlayer = true;
			}else if(GetComponent<AttakeOnPlayer>()){
				MainPlayer.instance.AddExp(100);
			}
			if(!isPlayer){	
				GetComponent<Collider>().enabled = false;
				Destroy (GetComponent<AIChar>());//убрать скрипт с поведением
				Destroy (GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>());//убрать скрипт пользовательского управления
				Destroy (GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>());//убрать скрипт с пользовательской анимацией
				GetComponent<Animator>().enabled = false;//убрать компонент анимации
				Destroy (GetComponent<Rigidbody>());//убрать компонент тела
				if(GetComponentInChildren<RagdollEnabler>()){
					GetComponentInChildren<RagdollEnabler>().ActivateRagdoll();//тело сухих палочек
				}
				// Destroy is deferred to the end of the frame, so the component is still usable
				// here.
				GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>().SetIsStandable(false);//не анимировать - так как уже не нужно
			}
			
			if(isPlayer){
				GameMenu.Instance.OnEnd(false, 0, 0, Audio_Manager.GameStatus.OnDeath);
				
				GameMenu.Instance.OnReplaySuccess -= RestoreLifes;
				GameMenu.Instance.OnReplaySuccess += RestoreLifes;
				
			}else{							
				// The body stays for 10 seconds; money spawns one unit above it.
				Destroy(gameObject,10);//убрать самого себя
				if(money){
					Instantiate(money,transform.position+Vector3.up,new Quaternion());//Перенести на карту
				}
				if(GetComponent<AttakeOnPlayer>()){
					Dostizhenia.inst.KilledPeople++;
				} 
			}
		}

		// Fires on every applied hit, the fatal one included; maxLife always stays 100.
		if(OnHealthChanged!=null){
			OnHealthChanged.Invoke(this.lifes,this.maxLife);
		}
		// Tells the object's other components of the hit (IsDieThenQuestComplete listens).
		SendMessage("OnDamge", SendMessageOptions.DontRequireReceiver);

	}

	void RestoreLifes(){
		// Example: Max_health 1.5 restores 150 health.
		lifes = MainPlayer.instance.Max_health*100;
	}

	#region IFire implementation

	public void DealFireDamage(float damage) {
		// Resistance absorbs a whole hit even if it goes negative. Example: 3 minus 10 gives -7
		// with health untouched, and the next hit reaches health.
		if (FireResistance > 0) {
			this.FireResistance -= damage; 		
		}
		else{
			SetDamage(damage);
		}
	}

	public void RenewFireResistance() {
		// Resistance starts at 0, so fire damages health until this runs.
		FireResistance = MaxFireResistance;
	}

	#endregion
}
