using System.Reflection;

[assembly: AssemblyTitle("Velvario.Web")]
