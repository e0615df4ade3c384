/// <summary>
/// The game's sound clips, loaded from Resources/Sounds by name.
/// </summary>
public enum AudioClips
{
    sx_level_complete_purplerays_01,
    sx_level_complete_stars_01,
    sx_ui_default_tap_01,
}
