using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Sous Mono, lire ProcessName d'un processus qui vient de finir lève une exception : les contrôles
// d'instance unique ne doivent pas tourner pendant qu'un autre test arrête ses processus.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belnotix.Chrono.Tests
{
    /// <summary>
    /// Lance un exécutable de bin/ sous Mono, dans un dossier de travail temporaire.
    /// </summary>
    public static class Programmes
    {
        public static readonly string Bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "bin"));

        public static string NouveauDossier()
        {
            string dossier = Path.Combine(Path.GetTempPath(), "chrono-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            return dossier;
        }

        public static int Lancer(string exe, string dossierTravail, params string[] args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + string.Join(" ", args))
            {
                WorkingDirectory = dossierTravail,
                UseShellExecute = false,
            };
            using (Process p = Process.Start(psi))
            {
                bool fini = p.WaitForExit(120000);
                if (!fini)
                    p.Kill();
                Assert.True(fini, exe + " ne s'est pas arrêté");
                return p.ExitCode;
            }
        }

        /// <summary>
        /// Un processus natif du nom d'un programme (une copie de sleep) : les contrôles d'instance
        /// unique le voient comme une instance déjà lancée, ce que ne fait pas un processus Mono.
        /// </summary>
        public static Process Homonyme(string nom)
        {
            string copie = Path.Combine(NouveauDossier(), nom);
            File.Copy("/bin/sleep", copie);
            return Process.Start(new ProcessStartInfo(copie, "600") { UseShellExecute = false });
        }

        public static void Arreter(Process p)
        {
            p.Kill();
            p.WaitForExit();
            p.Dispose();
        }
    }

    public class DemarrageTests
    {
        [Theory]
        [InlineData("Belnotix.Chrono.FileSender.exe")]
        [InlineData("Belnotix.Chrono.Versioning.exe")]
        [InlineData("Belnotix.Chrono.Install.exe")]
        public void SansArgumentLeProgrammeSArreteAvecLeCode0(string exe)
        {
            Assert.Equal(0, Programmes.Lancer(exe, Programmes.NouveauDossier()));
        }
    }
}
