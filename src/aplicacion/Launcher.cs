/*
 * Runs the bundled Node runtime from the program's own folder to execute the serve script with
 * --open, waits for it, and returns its exit code. A missing runtime or any exception prints a
 * message, waits for Enter and returns 1. Ctrl+C is intercepted so the launcher kills the child
 * process rather than ending itself.
 */
using System;
using System.Diagnostics;
using System.IO;

internal class Launcher
{
    private static int Main()
    {
        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        string node = Path.Combine(baseDir, "runtime", "node.exe");
        if (!File.Exists(node))
        {
            Console.Error.WriteLine("Extrae el paquete completo antes de iniciar.");
            Console.ReadLine();
            return 1;
        }

        try
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(node, "scripts/serve.cjs --open");
            // The script path is relative, so it resolves against the package folder rather than
            // the caller's current directory.
            startInfo.WorkingDirectory = baseDir;
            startInfo.UseShellExecute = false;

            Process child = Process.Start(startInfo);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs args)
            {
                // Cancelling keeps the launcher running, so WaitForExit returns after the kill and
                // the child's exit code is still reported.
                args.Cancel = true;
                try
                {
                    if (!child.HasExited)
                    {
                        child.Kill();
                    }
                }
                catch (Exception)
                {
                }
            };

            child.WaitForExit();
            int exitCode = child.ExitCode;
            // Any non-zero exit, including one caused by the Ctrl+C kill, waits for Enter so the
            // message stays visible.
            if (exitCode != 0)
            {
                Console.WriteLine("No se pudo iniciar. Cierra otra instancia de la aplicación si está abierta. Pulsa Enter para salir.");
                Console.ReadLine();
            }

            child.Dispose();
            return exitCode;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex.Message);
            Console.ReadLine();
            return 1;
        }
    }
}
