/*
 * Tests the update check and the installer against the shared stub. Where a program exits by
 * itself, it runs as a child process and the test reads its log file in bin. Otherwise the test
 * drives VersioningClass and InstallClass in-process, calling them in the same order as their
 * programs. Each test gets its own work folder, which becomes the current directory and receives
 * the in-process journal; Dispose restores the previous directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Belnotix.Chrono.Install;
using Belnotix.Chrono.Versioning;
using Xunit;

namespace Belnotix.Chrono.Tests
{
    /// <summary>
    /// Les travaux de Versioning (V1 à V4) et d'Install (I1, I2) contre le stand-in : en processus
    /// enfant quand le programme s'arrête seul, sinon par VersioningClass et InstallClass appelées
    /// dans l'ordre de leur Program. Le stand-in publie VersionEXE 3.5.0, obligatoire sous 3.4.5.
    /// </summary>
    [Collection("Services")]
    public class VersioningTests : IDisposable
    {
        /// <summary>
        /// No port is given, so the default port 80 is used, which is where the ServicesStub
        /// fixture listens.
        /// </summary>
        const string Url = "http://127.0.0.1/References.asmx";
        private readonly ServicesStub _services;
        private readonly string _travail = Programmes.NouveauDossier();
        private readonly string _dossierAvant = Environment.CurrentDirectory;
        /// <summary>
        /// Child programs write their logs next to their executables in bin, not in the work
        /// folder, so these files persist between tests; tests either delete them first or look for
        /// text specific to the run.
        /// </summary>
        private static readonly string JournalVersioning = Path.Combine(Programmes.Bin, "Belnotix.Chrono.Versioning.EXE.log");
        private static readonly string JournalInstall = Path.Combine(Programmes.Bin, "Belnotix.Chrono.Install.EXE.log");

        public VersioningTests(ServicesStub services)
        {
            _services = services;
            // Resets both values on each test, because the fixture is shared and the
            // mandatory-version theory changes the mandatory version.
            _services.Parametres("3.5.0", "3.4.5");
            // Les chemins C:\Belnotix\... du code sont relatifs au dossier courant sous Mono.
            Environment.CurrentDirectory = _travail;
            // In-process classes write here; I1 reads this file to check the installation step.
            Journal.FichierJournal = Path.Combine(_travail, "journal.log");
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _dossierAvant;
        }

        private string Telechargements
        {
            // On Unix a backslash is not a path separator and "C:" is not a root, so Combine
            // appends the whole string as a single name. The result is a folder literally named
            // C:\Belnotix\Chrono\Install inside the work folder, matching what the code creates
            // relative to the current directory.
            get { return Path.Combine(_travail, @"C:\Belnotix\Chrono\Install"); }
        }

        /// <summary>
        /// Comme Versioning.Program : type, version courante, URL, type de site, puis le service.
        /// </summary>
        private VersioningClass Verifier(string version, string site, string url = Url)
        {
            VersioningClass vc = new VersioningClass();
            // Fails the test before any setter runs if the class did not initialise.
            Assert.True(vc.Init);
            vc.TypeVersion = "EXE";
            vc.SetCurrentVersion(version);
            vc.UrlService = url;
            vc.SetNomade(site);
            // Called last, once type, version, URL and site are all set.
            vc.SetUpdateVersion();
            return vc;
        }

        /// <summary>
        /// Polls up to 300 times at 100 ms (about 30 s) until the file exists and contains the
        /// text. It then returns the content anyway, or an empty string if the file never appeared,
        /// so the caller's Contains assertions report the failure.
        /// </summary>
        private static string Attendre(string fichier, string texte)
        {
            for (int i = 0; i < 300; i++)
            {
                if (File.Exists(fichier) && File.ReadAllText(fichier).Contains(texte))
                    break;
                Thread.Sleep(100);
            }
            return File.Exists(fichier) ? File.ReadAllText(fichier) : string.Empty;
        }

        [Fact]
        public void V1_AJourRienNEstLance()
        {
            Assert.Equal(0, Programmes.Lancer("Belnotix.Chrono.Versioning.exe", _travail, "EXE", "3.5.0", Url, "AGENCE"));

            string journal = File.ReadAllText(JournalVersioning);
            Assert.Contains("L'application '3.5.0' est à jour.", journal);
            Assert.DoesNotContain("Executer", journal);
        }

        [Fact]
        public void V1_ServiceInjoignableVautAJour()
        {
            // The test expects nothing to answer at this address; an unreachable service leaves
            // the current version counted as up to date.
            VersioningClass vc = Verifier("3.4.0", "AGENCE", "http://127.0.0.1:9/References.asmx");

            Assert.False(vc.ServiceDisponible);
            Assert.True(vc.IsCurrentVersionOk());
        }

        [Fact]
        public void V2_PosteEnAgenceEnRetardMiseAJourObligatoire()
        {
            // 3.4.0 is below the mandatory 3.4.5, so the update is required.
            VersioningClass vc = Verifier("3.4.0", "AGENCE");

            Assert.False(vc.IsCurrentVersionOk());
            Assert.True(vc.IsMajObligatoire());
            Assert.False(vc.IsNomade());
            Assert.Equal(new Version(3, 5, 0), vc.UpdateVersion);
        }

        [Fact]
        public void V3_NomadeFacultatifLInstalleurNEstLanceQueSiLeKitEstTelecharge()
        {
            // Removes any log from an earlier run so the existence check below reflects only this
            // run.
            File.Delete(JournalInstall);
            // 3.4.8 lies between the mandatory 3.4.5 and the published 3.5.0, so the update is
            // optional; with no kit downloaded, no installer is started.
            Assert.Equal(0, Programmes.Lancer("Belnotix.Chrono.Versioning.exe", _travail, "EXE", "3.4.8", Url, "NOMADE"));
            Assert.DoesNotContain("Executer", File.ReadAllText(JournalVersioning));
            Assert.False(File.Exists(JournalInstall));

            // Un kit illisible : l'installeur lancé s'arrête seul sans afficher sa fenêtre.
            Directory.CreateDirectory(Telechargements);
            // A file named "<version>_Install.zip" for 3.5.0 counts as a downloaded kit, even
            // though its content is not a zip.
            File.WriteAllText(Path.Combine(Telechargements, "3.5.0_Install.zip"), "pas un zip");
            Assert.Equal(0, Programmes.Lancer("Belnotix.Chrono.Versioning.exe", _travail, "EXE", "3.4.8", Url, "NOMADE"));

            Assert.Contains("Belnotix.Chrono.Install.exe \"EXE\" \"" + Url + "\" \"NOMADE\"", File.ReadAllText(JournalVersioning));
            // The installer runs as a separate process and may still be writing its log, hence the
            // polling.
            string install = Attendre(JournalInstall, "Kit d'installation non disponible.");
            Assert.Contains("Poste nomade.", install);
            Assert.Contains("Kit d'installation non disponible.", install);
        }

        [Fact]
        public void V4_UnInstalleurEnCoursEstVuTantQuIlTourne()
        {
            Processus proc = new Processus();
            Process install = Programmes.Homonyme("Belnotix.Chrono.Install");
            try
            {
                Assert.True(proc.isApplicationDejaLancee("Belnotix.Chrono.Install"));
            }
            finally
            {
                Programmes.Arreter(install);
            }
            // Once the native process is stopped, the same check must report no running instance.
            Assert.False(proc.isApplicationDejaLancee("Belnotix.Chrono.Install"));
        }

        [Fact]
        public void I2_UneSecondeInstanceDeLInstalleurNeFaitRien()
        {
            // The installer's log is named after its type argument, here DLL; its absence shows
            // the second instance stopped before logging anything.
            string journal = Path.Combine(Programmes.Bin, "Belnotix.Chrono.Install.DLL.log");
            File.Delete(journal);
            Process install = Programmes.Homonyme("Belnotix.Chrono.Install");
            try
            {
                Assert.Equal(0, Programmes.Lancer("Belnotix.Chrono.Install.exe", _travail, "DLL", Url, "NOMADE"));
            }
            finally
            {
                Programmes.Arreter(install);
            }
            Assert.False(File.Exists(journal));
            Assert.False(Directory.Exists(Telechargements));
        }

        [Fact]
        public void I1_LeKitEstTelechargeDecompresseEtInstalle()
        {
            VersioningClass vc = Verifier("3.4.0", "NOMADE");
            InstallClass ic = new InstallClass();
            // The version travels from the check to the installer, as in the programs.
            ic.UpdateVersion = vc.UpdateVersion;
            ic.CleanOldVersion();

            Assert.True(ic.DownloadKit(vc.UrlService));
            Assert.True(ic.DecompressKit());
            string msi = Path.Combine(Telechargements, "3.5.0", "Chrono Utilisateur.msi");
            Assert.Equal("kit de test", File.ReadAllText(msi));
            ic.Installer(msi);

            Assert.Contains("Installation de", File.ReadAllText(Journal.FichierJournal));
        }

        [Fact]
        public void CleanOldVersionGardeSeulementLeZipDeLaVersionAInstaller()
        {
            Directory.CreateDirectory(Path.Combine(Telechargements, "3.4.0"));
            foreach (string zip in new[] { "3.4.0_Install.zip", "3.5.0_Install.zip" })
                File.WriteAllText(Path.Combine(Telechargements, zip), zip);

            // Expected to delete the 3.4.0 folder and the 3.4.0 zip, and to keep the 3.5.0 zip.
            new InstallClass { UpdateVersion = new Version(3, 5, 0) }.CleanOldVersion();

            Assert.Equal(new[] { "3.5.0_Install.zip" }, Directory.GetFileSystemEntries(Telechargements).Select(Path.GetFileName));
        }

        [Theory]
        [InlineData("3.5.2", "3.5.2")]
        [InlineData("3.5.2.7", "3.5.2.7")]
        [InlineData("3.5.x", "3.5")]
        [InlineData("3", "0.0")]
        [InlineData("x.5", "0.0")]
        public void TranslateVersionLitLesFormesDeVersion(string texte, string attendu)
        {
            VersioningClass vc = new VersioningClass();
            vc.SetCurrentVersion(texte);
            // The cases shown: "3.5.x" keeps only the numeric components (3.5), while "3" and
            // "x.5" both fall back to 0.0.
            Assert.Equal(attendu, vc.CurentVersion.ToString());
        }

        [Theory]
        [InlineData("3.4.4", "3.4.5", true)]
        [InlineData("3.4.5", "3.4.5", false)]
        [InlineData("3.4.4", "", false)]
        public void LaMiseAJourNEstObligatoireQueSousLaVersionObligatoire(string courante, string obligatoire, bool attendu)
        {
            _services.Parametres("3.5.0", obligatoire);
            // Required only when the current version is strictly below the mandatory one; an empty
            // mandatory value never makes it required.
            Assert.Equal(attendu, Verifier(courante, "AGENCE").IsMajObligatoire());
        }

        [Theory]
        [InlineData("nomade", true)]
        [InlineData("AGENCE", false)]
        public void SeulNomadeMarqueUnPosteNomade(string site, bool attendu)
        {
            VersioningClass vc = new VersioningClass();
            vc.SetNomade(site);
            // The lowercase "nomade" is still recognised, so the site comparison does not depend
            // on case.
            Assert.Equal(attendu, vc.IsNomade());
        }
    }
}
