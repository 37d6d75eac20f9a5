using Rage;

namespace CYNOVIA.Common.Utilities
{
    /// <summary>
    /// Prop models the library spawns.
    /// </summary>
    public static class MCModels
    {
        public static Model M_Notepad => "prop_notepad_01";
        public static Model M_Pencil => "prop_pencil_01";
        public static Model M_Watch => "p_watch_01";
    }
}
