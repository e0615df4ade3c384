/// <summary>
/// The game's sound clips, loaded from Resources/Sounds by name.
/// </summary>
public enum AudioClips
{
    sx_level_complete_purplerays_01,
    sx_level_complete_stars_01,
    sx_ui_default_tap_01,
    level_map,
    sx_ingredient_match_chain_01,
    sx_ingredient_match_chain_02,
    sx_ingredient_match_chain_03,
    sx_ingredient_match_chain_04,
    sx_ingredient_match_chain_05,
    sx_ingredient_match_chain_06,
    sx_ingredient_match_chain_07,
    sx_ingredient_match_chain_08,
    sx_ingredient_match_chain_09,
    sx_ingredient_match_chain_10,
    sx_boxopening_01,
    sx_level_failed_01,
    sx_chef_upgrade,
    sx_combo_multiplier,
    sx_cardcollection_01,
    sx_witch_booster,
    sx_blocker_removal_01,
    sx_dialog_open_01,
    sx_level_complete_logo_animation,
    sx_dialog_close_01,
    sx_collectible_generic_01,
    sx_level_complete_dancing,
    sx_chocolate_collection_01,
    sx_ingredients_popup_levelstart_01,
}
