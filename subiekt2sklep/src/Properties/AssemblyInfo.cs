// the test project reaches the program's internal command-line state (DbConfigParameters)
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]
