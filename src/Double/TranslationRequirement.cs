/*
 * Checks that an XML translation file exists in the given language's folder under Translations and
 * records a message in ErrorLog if it does not.
 */
using System.Collections.Generic;
using System.IO;

namespace CYNOVIA.Common.Double
{
    public class TranslationRequirement : RequirementBase
    {

        /// <summary>
        /// The path is relative, so it resolves against the process's working directory, as the
        /// paths in RequirementChecker do.
        /// </summary>
        private const string TranslationsFolderPath = @"plugins/LSPDFR/MCCallouts/Translations";

        public TranslationRequirement(string language)
        {
            Language = language;
            ErrorLog = new List<string>();
        }


        public string Language { get; set; }

        public override bool Verify()
        {
            var calloutName = "";

            string filePath = $"{TranslationsFolderPath}/{Language}/{calloutName}.xml";

            if (!File.Exists(filePath))
                ErrorLog.Add($"For {Language} XML missing: {calloutName}");

            return ErrorLog.Count == 0;
        }
    }
}
