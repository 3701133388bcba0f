/*
 * Reads the process command line when the application starts and keeps the value of a "password"
 * argument in the static ConnStr, which other code can read once Application_Startup has run.
 * ConnStr stays empty when no such argument is given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace AllegroDescriptionEditor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static string ConnStr = string.Empty;
        public App()
        {
            InitializeComponent();
        }
        public class Argument
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The first element is the executable path; its name never equals "password", so it is
            // skipped like any other argument.
            var Args = System.Environment.GetCommandLineArgs();
            var argumentsList = new List<Argument>();
            foreach (var arg in Args)
            {
                // Name is the text before the first '=' with leading dashes stripped, so
                // "--password=abc" gives Name "password" and Value "abc".
                var lArg = new Argument
                {
                    Name = arg.Split(new char[] { '=' }).FirstOrDefault<string>().TrimStart('-').Trim(),
                    Value = string.Empty
                };
                if (lArg.Name == "password")
                {
                    lArg.Value = arg.Replace(string.Format("--{0}=", lArg.Name), string.Empty);
                    argumentsList.Add(lArg);
                }
            }
            // If several password arguments are given, the first one in command-line order wins.
            Argument hasPassword = argumentsList.Where<Argument>((Argument a) => a.Name == "password").FirstOrDefault<Argument>();
            if (hasPassword != null)
            {
                App.ConnStr = hasPassword.Value;
            }
        }
    }
}
