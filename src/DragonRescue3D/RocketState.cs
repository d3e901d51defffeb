namespace DragonRescue3D
{
	/// <summary>
	/// Dormant waits hidden, Positioning follows the slider, Firing climbs.
	/// </summary>
	public enum RocketState
	{
		Dormant,
		Positioning,
		Firing
	}
}
