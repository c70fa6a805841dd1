/// <summary>
/// Whether the level is being played or a dialog holds it.
/// </summary>
public enum egamestate
{
    play, nonplay
}
