/*
 * Byte-sized enum choosing whether the counter is disabled, running in background or normal.
 */
namespace CodeStage.AdvancedFPSCounter
{
	public enum AFPSCounterOperationMode : byte
	{
		Disabled = 0,
		Background = 1,
		Normal = 2,
	}
}
