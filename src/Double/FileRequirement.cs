using System.Collections.Generic;
using System.IO;

namespace CYNOVIA.Common.Double
{
    /// <summary>
    /// One instance can check several paths; the check fails if any of them is missing.
    /// </summary>
    public class FileRequirement : RequirementBase
    {
        /// <summary>
        /// Creates a new instance to verify if one or more file(s) exists.
        /// </summary>
        /// <param name="files">The file names</param>
        public FileRequirement(params string[] files)
        {
            FilePaths = files;
            ErrorLog = new List<string>();
        }

        public string[] FilePaths { get; set; }

        /// <summary>
        /// Existing files are logged as OK, and each missing path adds one error, so an empty
        /// FilePaths always passes.
        /// </summary>
        public override bool Verify()
        {
            // Clear older error logs
            ErrorLog.Clear();
            foreach (var file in FilePaths)
            {
                if (!File.Exists(file))
                    ErrorLog.Add($"Missing file: {file}");
                else
                    Helper.Log($"OK: {file}");
            }
            return ErrorLog.Count == 0;
        }
    }
}
