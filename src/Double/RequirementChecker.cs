/*
 * Runs the plugin's startup checks and reports failures in the game log and as an on-screen
 * notification. The constructor lists file requirements for the plugin's settings, data and
 * graphics. Verify runs every one, and if any left messages in its ErrorLog, it writes them all
 * between FATAL ERROR markers, notifies the user and returns false. VerifyTranslations does the
 * same for one TranslationRequirement built for the given language. Both set HasErrors to match
 * their result, so the property reflects whichever check ran last.
 */
using CYNOVIA.Common.Utilities;
using Rage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYNOVIA.Common.Double
{
    public class RequirementChecker
    {
        public bool HasErrors { get; set; }
        public RequirementChecker()
        {
            HasErrors = false;
            Requirements = new List<RequirementBase>
            {
                new FileRequirement("plugins\\LSPDFR\\MCCallouts.ini"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\DefaultRegions.xml"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\data.json"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\BombReported\green_wire.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\BombReported\green_cut_wire.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\BombReported\yellow_wire.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\BombReported\yellow_cut_wire.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\BombReported\blue_wire.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\BombReported\blue_cut_wire.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\BombReported\platine.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\MCMenu\Callouts.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\MCMenu\FishingMenu.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\MCMenu\MCMenu.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\MCMenu\Music.png"),
                new FileRequirement(@"plugins\LSPDFR\MCCallouts\Graphics\MCMenu\Music2.png"),
            };
        }

        /// <summary>
        /// Checks for errors in the requirements.<para/>
        /// If an error is found, the messages are output and false is returned, otherwise true.
        /// </summary>
        /// <returns>bool</returns>
        public bool Verify()
        {
            // The return values are not used; failure is judged from each ErrorLog, which every
            // FileRequirement in the default list clears at the start of its own Verify.
            foreach (var requirement in Requirements)
                requirement.Verify();

            // A single message anywhere fails the whole check; for example, one missing png among
            // the fifteen files gives false.
            if (Requirements.Any(r => r.ErrorLog.Any()))
            {
                Game.LogTrivial("FATAL ERROR");
                // Messages from all requirements are written, not just the first failing one, so
                // one run lists every missing file.
                foreach (var requirement in Requirements)
                    foreach (var log in requirement.ErrorLog)
                        Game.LogTrivial(log);
                Game.LogTrivial("/FATAL ERROR");
                // Notify user
                Notifications.Short("~r~MCCallouts:\nRequirement(s) missing!\nMCCallouts won't load!~s~ Check the RPH.log for details.");

                HasErrors = true;
                return false;
            }

            else
            {
                HasErrors = false;
                return true;
            }
        }
        /// <summary>
        /// Checks for missing translation files.<para/>
        /// If there are missing translation files, the user and the RPH.log are informed and the plugin does not load.
        /// </summary>
        public bool VerifyTranslations(string language)
        {
            // A new instance is built per call, so its ErrorLog starts empty and holds only this
            // run's messages.
            var requirement = new TranslationRequirement(language);
            requirement.Verify();
            if (requirement.ErrorLog.Any())
            {
                // Write to log
                Helper.Log("FATAL ERROR");
                foreach (var log in requirement.ErrorLog)
                    Helper.Log(log);
                Helper.Log("/FATAL ERROR");
                // Notify user
                Notifications.Short("~r~MCCallouts:\nTranslation(s) are missing!\nMCCallouts won't load!~s~ Check RPH.log for details.");

                HasErrors = true;
                return false;
            }
            HasErrors = false;
            Helper.Log("OK: All '' XML translation files");
            return true;
        }

        /// <summary>
        /// The list has a public setter, so the defaults built by the constructor can be replaced
        /// or extended before Verify runs.
        /// </summary>
        public List<RequirementBase> Requirements { get; set; }
    }
}
