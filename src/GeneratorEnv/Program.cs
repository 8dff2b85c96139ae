/*
 * Renames every file in the update folder whose extension is on the allowed list to a ".deploy"
 * name. It then writes manifest.env in that folder, with one tab-separated line per file giving
 * the new name and its file version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
namespace GeneratorEnv
{
    class Program
    {
        static void Main(string[] args)
        {
            string path = Environment.CurrentDirectory + "\\env.zip"; //Este paso es local, en la adicion del archivo env.zip al proyecto
            string destino = "c:\\archivos"; //Carpeta a extraer actualizaciones
            string actualizacion = Environment.CurrentDirectory; //Carpeta con las actualizaciones
            // The first argument, if given, replaces the current directory as the folder to scan.
            if (args.Length > 0)
                actualizacion = args[0];
            //Lista de extensiones permitidas
            string[] extensiones = { "dll", "ocx", "bpl", "exe", "cer" };
            // The extension match is case-sensitive, so "DLL" is skipped. Any path containing the
            // running program's name is excluded, so the tool never renames itself.
            List<string> clonLista = Directory.GetFiles(actualizacion).Where(file => !file.Contains(AppDomain.CurrentDomain.FriendlyName) && extensiones.Contains(Path.GetExtension(file).TrimStart('.'))).ToList();
            List<string> archivos = new List<string>();
            foreach (string archivo in clonLista)
            {
                // The version is read before the move, because the original path no longer exists
                // afterward.
                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(archivo);
                string version = myFileVersionInfo.FileVersion;
                File.Move(archivo, archivo + ".deploy");
                archivos.Add(Path.GetFileName(archivo) + ".deploy" + '\t' + version);
            }
            // WriteAllLines replaces any manifest already in the folder.
            File.WriteAllLines(Path.Combine(actualizacion, "manifest.env"), archivos);
        }
    }
}
