using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObbeDex.Tests")]
