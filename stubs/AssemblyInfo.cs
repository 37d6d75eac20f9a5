// Stand-ins' assembly: the tests may read the stand-ins' internal state.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("CYNOVIA.Common.Tests")]
