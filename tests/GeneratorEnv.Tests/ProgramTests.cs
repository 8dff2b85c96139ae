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
            programa.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void ConCarpeta()
        {
            string carpeta = Directory.CreateTempSubdirectory().FullName + "/";
            File.WriteAllText(carpeta + "a.txt", "");
            File.Copy(typeof(Assert).Assembly.Location, carpeta + "b.dll");
            File.WriteAllText(carpeta + "GeneratorEnv.cfg", "");
            Ejecutar(new string[] { carpeta });
            Assert.True(File.Exists(carpeta + "a.txt.deploy") && File.Exists(carpeta + "b.dll.deploy") && File.Exists(carpeta + "GeneratorEnv.cfg"));
            string[] lineas = File.ReadAllLines(carpeta + "manifest.env");
            Array.Sort(lineas);
            Assert.Equal(new string[] { "a.txt.deploy\t", "b.dll.deploy\t2.9.3" }, lineas);
        }

        [Fact]
        public void SinArgumento()
        {
            Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText("a.txt", "");
            Ejecutar(new string[0]);
            Assert.True(File.Exists("a.txt.deploy"));
            Assert.Equal(new string[] { "a.txt.deploy\t" }, File.ReadAllLines("manifest.env"));
        }
    }
}
