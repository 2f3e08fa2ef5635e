/// <summary>
/// The player's settings; Controller reads them at start and WriteOptions saves them.
/// </summary>
public static class Options
{
	public static bool Music, SoundEffect, IceLevel, Endless, Wind;
}
