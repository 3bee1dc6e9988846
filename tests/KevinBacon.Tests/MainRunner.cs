using System;
using System.IO;
using System.Reflection;
using Xunit;

// Main runs with a changed working directory and Console, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KevinBacon.Tests
{
    /// <summary>
    /// Runs a program's own entry point in a working directory, with typed lines as standard
    /// input, and returns what it printed.
    /// </summary>
    static class MainRunner
    {
        public static string Run(Assembly program, string workingDirectory, string input)
        {
            string previousDirectory = Environment.CurrentDirectory;
            TextReader previousIn = Console.In;
            TextWriter previousOut = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                Environment.CurrentDirectory = workingDirectory;
                Console.SetIn(new StringReader(input));
                Console.SetOut(output);
                program.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Environment.CurrentDirectory = previousDirectory;
                Console.SetIn(previousIn);
                Console.SetOut(previousOut);
            }
            return output.ToString();
        }

        public static string NewDirectory()
        {
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            return directory;
        }
    }
}
