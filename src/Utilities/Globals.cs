/*
 * Gives any code a static shortcut to the local player's character.
 */
using Rage;

namespace CYNOVIA.Common.Utilities
{
    public static class Globals
    {
        /// <summary>
        /// Expression-bodied, so each read fetches the character again instead of caching it.
        /// </summary>
        public static Ped Player => Game.LocalPlayer.Character;
    }
}
