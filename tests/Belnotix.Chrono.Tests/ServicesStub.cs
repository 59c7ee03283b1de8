/*
 * Runs the stub services executable under Mono as a child process listening on a given port, after
 * seeding a fresh temporary data folder with chronos.txt, parametres.txt and kit.zip. Each line
 * the stub prints is collected in Appels so tests can check which calls it received. Through
 * ServicesCollection, xUnit creates one instance on port 80 and shares it with every test class in
 * the "Services" collection. Dispose kills the process.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Belnotix.Chrono.Tests
{
    /// <summary>
    /// Démarre le stand-in des services (stubs/) sur le port 80 avec un dossier de données
    /// temporaire, pour tous les tests de la collection "Services" ; un test peut en démarrer un
    /// autre sur un autre port.
    /// </summary>
    public class ServicesStub : IDisposable
    {
        /// <summary>
        /// A unique folder for each instance, passed to the stub on its command line as its data
        /// folder, so files written here, including those from Parametres, are what the stub is
        /// given.
        /// </summary>
        public readonly string Donnees = Programmes.NouveauDossier();
        /// <summary>
        /// Filled from the process output-reading thread while tests read it, which is why a
        /// concurrent queue is used; null lines (end of stream) are skipped.
        /// </summary>
        public readonly ConcurrentQueue<string> Appels = new ConcurrentQueue<string>();
        private readonly Process _stub;

        public ServicesStub() : this(80)
        {
        }

        /// <summary>
        /// The data files are written before the process starts so they already exist when the stub
        /// launches. The constructor then blocks until the port accepts a TCP connection, trying up
        /// to 100 times with a 100 ms pause (about 10 s), and throws if none succeeds.
        /// </summary>
        internal ServicesStub(int port)
        {
            File.WriteAllText(Path.Combine(Donnees, "chronos.txt"), "500005=5\n500003=3\n");
            Parametres("3.5.0", "3.4.5");
            // The zip holds one entry, "Chrono Utilisateur.msi", containing "kit de test"; the I1
            // test reads that text back after download and decompression.
            using (ZipArchive zip = ZipFile.Open(Path.Combine(Donnees, "kit.zip"), ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("Chrono Utilisateur.msi").Open()))
                w.Write("kit de test");

            string exe = Path.Combine(Programmes.Bin, "..", "stubs", "bin", "Belnotix.Chrono.Stubs.exe");
            _stub = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" http://127.0.0.1:" + port + "/ \"" + Donnees + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The handler is attached before reading starts, so output produced right after
            // startup is not lost.
            _stub.OutputDataReceived += (s, e) => { if (e.Data != null) Appels.Enqueue(e.Data); };
            _stub.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // A successful connect proves the stub is listening; the client is closed at
                    // once and the constructor returns.
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("Le stand-in ne répond pas sur le port " + port + ".");
        }

        /// <summary>
        /// Rewrites the whole file, so each call replaces both the published version and the
        /// mandatory version.
        /// </summary>
        public void Parametres(string version, string obligatoire)
        {
            File.WriteAllText(Path.Combine(Donnees, "parametres.txt"), "VersionEXE=" + version + "\nVersionEXEObligatoire=" + obligatoire + "\n");
        }

        /// <summary>
        /// Compares whole output lines exactly, not substrings, against what the queue holds at the
        /// moment of the call.
        /// </summary>
        public bool AEteAppele(string appel)
        {
            return Appels.Contains(appel);
        }

        public void Dispose()
        {
            // Waiting after Kill ensures the process has ended before disposal returns.
            _stub.Kill();
            _stub.WaitForExit();
        }
    }

    [CollectionDefinition("Services")]
    public class ServicesCollection : ICollectionFixture<ServicesStub>
    {
    }
}
