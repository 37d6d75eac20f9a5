using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace CYNOVIA.Common.Double
{
    /// <summary>
    /// Checks that a file exists and that its file version is at least the minimum.
    /// </summary>
    public class SoftwareRequirement : RequirementBase
    {
        /// <summary>
        /// Creates a new instance to verify the file name and the minimum required version.
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <param name="minVersion">The minimum/lowest required version</param>
        public SoftwareRequirement(string fileName, Version minVersion)
        {
            FileName = fileName;
            MinimumVersion = minVersion;
            ErrorLog = new List<string>();
        }

        public string FileName { get; set; }
        public Version MinimumVersion { get; set; }
        public Version CurrentVersion { get; internal set; }
        /// <summary>
        /// CurrentVersion must be set first; it stays null until Verify runs, and reading this
        /// before that throws.
        /// </summary>
        public bool IsOutdated => CurrentVersion.CompareTo(MinimumVersion) < 0;

        public override bool Verify()
        {
            // Clear older error logs / reset
            ErrorLog.Clear();

            if (File.Exists(FileName))
            {
                // Files without version info give an empty FileVersion, which is treated as an
                // error instead of passing it to the Version constructor.
                var versionInfo = FileVersionInfo.GetVersionInfo(FileName);
                if (string.IsNullOrEmpty(versionInfo.FileVersion))
                {
                    ErrorLog.Add("ERROR: Unknown version: " + FileName);
                    CurrentVersion = new Version(0, 0, 0, 0);
                    return false;
                }

                // The numeric parts are read, since the version text may hold more, such as "1.2 beta".
                CurrentVersion = new Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);

                if (IsOutdated)
                    ErrorLog.Add($"Outdated file: {FileName} {CurrentVersion} < {MinimumVersion}");
                else
                    Helper.Log($"OK: {FileName} {CurrentVersion}");

                return !IsOutdated;
            }

            ErrorLog.Add($"Missing file: {FileName}");
            CurrentVersion = new Version(0, 0, 0, 0);
            return false;
        }
    }
}
