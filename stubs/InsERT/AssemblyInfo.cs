// Part of the stand-in for nexo's .NET SDK: the tests lay operators and starting data into the stand-in's
// database (InsERT.Moria.Sfera.BazaDanych) through its internal members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]
