namespace CYNOVIA.Common.Utilities
{
    /// <summary>
    /// Scenario names; LoopedScenario passes a member's name to the game as it is.
    /// </summary>
    public enum EScenarios
    {
        CODE_HUMAN_POLICE_CROWD_CONTROL,
        PROP_HUMAN_BUM_BIN,
        WORLD_HUMAN_AA_COFFEE,
        WORLD_HUMAN_AA_SMOKE,
        WORLD_HUMAN_CHEERING,
        WORLD_HUMAN_CLIPBOARD,
        WORLD_HUMAN_CLIPBOARD_FACILITY,
        WORLD_HUMAN_COP_IDLES,
        WORLD_HUMAN_DRINKING,
        WORLD_HUMAN_GARDENER_LEAF_BLOWER,
        WORLD_HUMAN_GARDENER_PLANT,
        WORLD_HUMAN_MOBILE_FILM_SHOCKING,
        WORLD_HUMAN_SMOKING,
        WORLD_HUMAN_STAND_FISHING,
        WORLD_HUMAN_STAND_MOBILE,
        WORLD_HUMAN_TOURIST_MOBILE
    }
}
