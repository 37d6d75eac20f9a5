/*
 * Static helpers that write messages to the RAGE log, each behind a fixed bracketed tag.
 */
using System.Collections.Generic;
using Rage;

namespace CYNOVIA.Common.Double
{
    public class Helper
    {
        public static void Log(string message)
        {
            Game.LogTrivial("[CYNOVIA]: " + message);
        }

        public static void LogMCMenu(string Message)
        {
            Game.LogTrivial("[-MCMenu-]: " + Message);
        }

        /// <summary>
        /// Lowercases each model name and adds ", " after it, so the result ends with a separator;
        /// an empty list gives "".
        /// </summary>
        private static string ToLog(List<Model> list)
        {
            var ret = "";
            foreach (var obj in list)
            {
                ret += obj.Name.ToLower() + ", ";
            }

            return ret;
        }
    }
}
