/*
 * Two-valued switch for settings: Off is 0, On is 1.
 */
namespace SeedBed.Functions
{
	public enum Toggle
	{
		Off = 0,
		On = 1
	}
}
