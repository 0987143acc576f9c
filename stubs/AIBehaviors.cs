// Stand-in for AI Behaviors (namespace AIBehavior): an enemy's states and its animation states. A plain stand-in.
using System.Linq;
using UnityEngine;

namespace AIBehavior
{
	public class BaseState : Object { }

	public class IdleState : BaseState { }

	public class AttackState : BaseState
	{
		public float attackDamage;
	}

	public class SeekState : BaseState
	{
		public float movementSpeed;
	}

	public class PatrolState : BaseState
	{
		public float movementSpeed;
	}

	public class AIBehaviors : MonoBehaviour
	{
		public float health;
		public BaseState[] states;
		public BaseState currentState { get; private set; }

		public T GetState<T>() where T : BaseState => states.OfType<T>().FirstOrDefault();

		/// <summary>An unknown name keeps the current state.</summary>
		public void ChangeActiveStateByName(string stateName) => currentState = states.FirstOrDefault(s => s.name == stateName) ?? currentState;
	}

	public class AIAnimationState
	{
		public float speed = 1;
	}

	public class AIAnimationStates : MonoBehaviour
	{
		public AIAnimationState[] states;
	}
}
