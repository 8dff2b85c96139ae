/*
 * Runs the GeneratorEnv program in-process through its entry point and checks how it treats the
 * files in a folder. That folder is either passed as the argument or, when no argument is given,
 * is the current directory; the tested files get a .deploy suffix and are listed with a
 * tab-separated field in manifest.env.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;
namespace GeneratorEnv.Tests
{
    public class ProgramTests
    {
        static void Ejecutar(string[] args)
        {
            Assembly programa = Assembly.Load("GeneratorEnv");
            Assembly.SetEntryAssembly(programa); //Como el runtime: el programa reconoce sus archivos
            // The string array is wrapped as the single parameter of the static entry method.
            programa.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void ConCarpeta()
        {
            // The trailing slash lets the file paths below be built by plain concatenation.
            string carpeta = Directory.CreateTempSubdirectory().FullName + "/";
            File.WriteAllText(carpeta + "a.txt", "");
            File.Copy(typeof(Assert).Assembly.Location, carpeta + "b.dll");
            File.WriteAllText(carpeta + "GeneratorEnv.exe", "");
            Ejecutar(new string[] { carpeta });
            Assert.True(File.Exists(carpeta + "a.txt") && File.Exists(carpeta + "b.dll.deploy") && File.Exists(carpeta + "GeneratorEnv.exe"));
            // Only the renamed assembly appears, paired with a version string; the text file and
            // the exe stay unlisted.
            Assert.Equal(new string[] { "b.dll.deploy\t2.9.3" }, File.ReadAllLines(carpeta + "manifest.env"));
        }

        [Fact]
        public void SinArgumento()
        {
            // Relative paths below resolve against this fresh directory, which the program also
            // uses when given no argument.
            Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText("a.cer", "");
            Ejecutar(new string[0]);
            Assert.True(File.Exists("a.cer.deploy"));
            // The copied .cer file gets an empty second field.
            Assert.Equal(new string[] { "a.cer.deploy\t" }, File.ReadAllLines("manifest.env"));
        }
    }
}
