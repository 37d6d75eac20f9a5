using LSPD_First_Response.Mod.API;
using LSPD_First_Response.Mod.Callouts;
using CYNOVIA.Common.Double;
using Rage;

namespace CYNOVIA.Common.Utilities
{
    public class FunctionsLSPDFR
    {
        public static bool IsCalloutRunning() => Functions.IsCalloutRunning();

        public static Callout GetActiveCalloutData()
        {
            if (Functions.IsCalloutRunning())
            {
                LHandle handle = Functions.GetCurrentCallout();
                // The Object property is stored in LHandle
                return typeof(LHandle).GetProperty("Object", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetGetMethod(true).Invoke(handle, null) as Callout;
            }
            else
            {
                // Logs on every call while no callout is active, so polling this each tick logs
                // repeatedly.
                Helper.Log("No callout is active.");
            }

            return null;
        }

        /// <summary>
        /// Returns true just once, on the first line of code after the callout officially ends.
        /// Use this to create an "exit point" if the callout is ended prematurely before it can reach a natural conclusion. 
        /// </summary>
        /// <returns>True just once, on the first line of code after the callout officially ends.</returns>
        public static bool HasCalloutJustEnded()
        {
            Callout currentCallout = GetActiveCalloutData();
            // Null while no callout is running, so this is false once the engine stops reporting
            // the callout as current.
            return currentCallout != null && (CalloutAcceptanceState.Ended == currentCallout.AcceptanceState);
        }

        /// <summary>
        /// Re-reads the local player's character on each access, so it follows the current ped.
        /// </summary>
        private static Ped Player => Game.LocalPlayer.Character;
    }

}
