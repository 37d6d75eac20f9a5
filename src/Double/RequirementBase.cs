/*
 * Shared base for startup checks: Verify fills ErrorLog with messages on failure.
 */
using System.Collections.Generic;

namespace CYNOVIA.Common.Double
{
    public abstract class RequirementBase
    {
        public string Name { get; set; }
        public List<string> ErrorLog { get; protected set; }

        public abstract bool Verify();
    }
}
