/*
 * Plain integer enums choosing an animation type, a cache point, a distance negotiation rule and a
 * reset mode.
 */
namespace AIBehavior
{
	public enum AnimationType
	{
		Auto = 0,
		Mecanim = 1,
		Legacy = 2,
		TwoD = 3,
	}

	public enum CachePoint
	{
		Awake = 0,
		StateChanged = 1,
		EveryFrame = 2,
	}

	public enum DistanceNegotiation
	{
		Default = 0,
		Any = 1,
		All = 2,
	}

	public enum ResetMode
	{
		OnStateEnter = 0,
		WhenTriggered = 1,
		Never = 2,
	}
}
