// The tests reach the internal MPP readers of this assembly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Velvario.Tests")]
