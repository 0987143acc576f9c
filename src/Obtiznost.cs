/*
 * Scales this AI's health, attack damage and movement speeds by the sco entry indexed by the saved
 * "level" preference. A tenth of a second after Awake, it randomly puts the AI into Idle or
 * Patrol.
 */
using UnityEngine;

public class Obtiznost : MonoBehaviour
{
	public ObtiznostNastaveni[] sco;
	AIBehavior.AIBehaviors fsm;
	
	void Awake ()
	{
		fsm = GetComponent<AIBehavior.AIBehaviors>();
		Invoke("chovani",0.1f);
	}
	
	void Start ()
	{
		int level = PlayerPrefs.GetInt("level");
		fsm.health *= sco[level].Zivot;
		fsm.GetState<AIBehavior.AttackState>().attackDamage *= sco[level].Utok;
		fsm.GetState<AIBehavior.SeekState>().movementSpeed *= sco[level].Rychlost;
		fsm.GetState<AIBehavior.PatrolState>().movementSpeed *= sco[level].Rychlost;
		
		// Animation state 1 grows less than movement speed: Rychlost 1.5 leaves its speed
		// unchanged, and 3 doubles it.
		GetComponent<AIBehavior.AIAnimationStates>().states[1].speed *= sco[level].Rychlost/1.5f;
	}
	
	void chovani()
	{
	int rnd = Random.Range(0,2);
		if (rnd == 0)
		{
			fsm.ChangeActiveStateByName("Idle");
		}
		else
		{
            fsm.ChangeActiveStateByName("Patrol");
		}
	}
}

public class ObtiznostNastaveni : ScriptableObject
{
	public float Zivot;
	public float Rychlost;
	public float Utok;
}
