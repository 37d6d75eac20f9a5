/*
 * Holds one dialogue: an ID, an optional availability check and its subtitle lines, plus helpers
 * that prefix text with a colored speaker name.
 */
using System;

namespace CYNOVIA.Common.Double
{
    public class SingleDialogue
    {
        public string ID { get; private set; }
        public Func<bool> Condition { get; set; }
        public string[] Lines { get; private set; }

        public SingleDialogue(string id, Func<bool> condition, params string[] lines)
        {
            ID = id;
            Condition = condition;
            Lines = lines;
        }
        public static string Detective(string text) => $"~HC_43~Detective~s~: {text}";

        public static string You(string text) => $"~y~You~s~: {text}";

        /// <summary>
        /// The color string goes before the name, and ~s~ resets the style before the text, e.g.
        /// Generic("~b~", "Guard", "Stop") gives "~b~Guard~s~: Stop".
        /// </summary>
        public static string Generic(string color, string name, string text) => $"{color}{name}~s~: {text}";

        //Preset Generic (only for convenience)
        public static string Witness(string text) => $"~g~Witness~s~: {text}";
        public static string Suspect(string text) => $"~r~Suspect~s~: {text}";


    }
}
