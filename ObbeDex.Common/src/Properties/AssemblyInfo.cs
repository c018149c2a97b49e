using System.Runtime.CompilerServices;

// Tests begin behind the licence check by setting BackyardContext.LicenseInstance (internal setter).
[assembly: InternalsVisibleTo("ObbeDex.Tests")]
