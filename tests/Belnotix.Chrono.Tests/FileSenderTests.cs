/*
 * Runs the FileSender executable through Programmes.Lancer against ServicesStub. Each test checks
 * the exit code of 0 and what the run leaves behind: the files stored under recus/NUM, the server
 * state file transferts/NUM.txt, and the queue file NUM.EnAttente in the documents folder. Inputs
 * are built first: Preparer writes a number's folder, and TransfertSurServeur seeds an existing
 * transfer in the tab-separated format that the stub's Lire parses. The strings given to
 * AEteAppele follow the console line Traiter writes for each request: upper-case service,
 * operation, then numChrono.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Xunit;

namespace Belnotix.Chrono.Tests
{
    /// <summary>
    /// Les travaux F1 à F6 de FileSender, lancé comme ses utilisateurs le lancent, contre le
    /// stand-in des services.
    /// </summary>
    [Collection("Services")]
    public class FileSenderTests
    {
        const string Exe = "Belnotix.Chrono.FileSender.exe";
        const string Url = "http://127.0.0.1/Transfert.asmx";
        private readonly ServicesStub _services;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own working folder
        /// from NouveauDossier, which is then passed to Lancer.
        /// </summary>
        private readonly string _travail = Programmes.NouveauDossier();

        public FileSenderTests(ServicesStub services)
        {
            _services = services;
            // The documents folder must exist before the tests write queue files into it, because
            // File.WriteAllText does not create directories.
            Directory.CreateDirectory(Documents);
        }

        private string Documents
        {
            get { return Path.Combine(_travail, @"C:\Belnotix\Chrono\DocumentsTmp"); }
        }

        private string FileAttente(string num)
        {
            // A number's queue entry is a file NUM.EnAttente beside the number's folder; one F3
            // test counts its lines to see how many times the number was queued.
            return Path.Combine(Documents, num + ".EnAttente");
        }

        private string Recus(string num)
        {
            // This is where the stub's EnvoyerFichier stores each received file, under the data
            // folder the shared ServicesStub exposes.
            return Path.Combine(_services.Donnees, "recus", num);
        }

        private string EtatServeur(string num)
        {
            // The stub's FinTransfert deletes this file once every entry is at state 4, so its
            // absence after a run means the transfer ended.
            return Path.Combine(_services.Donnees, "transferts", num + ".txt");
        }

        /// <summary>
        /// Le dossier d'un numéro : deux PDF et, si demandé, le .pkid qui porte le GUID du paquet.
        /// </summary>
        private Guid Preparer(string num, bool pkid = true)
        {
            string dossier = Path.Combine(Documents, num);
            Directory.CreateDirectory(dossier);
            // Random contents make the PDFs differ on every run, so a received copy matches only
            // if it really is the sent file.
            Random rnd = new Random();
            foreach (var f in new[] { new { Nom = num + ".pdf", Taille = 40000 }, new { Nom = "annexe.pdf", Taille = 3000 } })
            {
                byte[] contenu = new byte[f.Taille];
                rnd.NextBytes(contenu);
                File.WriteAllBytes(Path.Combine(dossier, f.Nom), contenu);
            }
            // The GUID is returned even when no .pkid is written; in that case the caller ignores
            // it. When there is a .pkid, F2 reuses the GUID to seed a server transfer of the same
            // package.
            Guid paquet = Guid.NewGuid();
            if (pkid)
                File.WriteAllText(Path.Combine(dossier, num + ".pkid"), paquet.ToString());
            return paquet;
        }

        /// <summary>
        /// Un transfert tenu par le serveur, au format du stand-in : fichier local, état.
        /// </summary>
        private void TransfertSurServeur(string num, Guid paquet, params Tuple<string, byte>[] fichiers)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(EtatServeur(num)));
            // Entries are numbered from 1 in argument order. Each key is the MD5 of the local file
            // read as a Guid, computed as EnvoyerFichier does, so a file sent unchanged reaches
            // state 4.
            short i = 0;
            File.WriteAllLines(EtatServeur(num), fichiers.Select(f =>
            {
                byte[] contenu = File.ReadAllBytes(Path.Combine(Documents, num, f.Item1));
                Guid cle = new Guid(MD5.Create().ComputeHash(contenu));
                // Columns follow Entree: number, package, file count, file number, upper-case
                // name, key, state, then user U and machine M. For example, the annex in the first
                // F2 test becomes 100201, package, 3, 2, ANNEXE.PDF, key, 2, U, M.
                return string.Join("\t", num, paquet, fichiers.Length, ++i, f.Item1.ToUpper(), cle, f.Item2, "U", "M");
            }));
        }

        private void AssertRecu(string num, params string[] fichiers)
        {
            // Names are upper-cased and sorted on both sides because received files are expected
            // under upper-case names. Each one is then compared byte for byte with its local
            // original.
            Assert.Equal(fichiers.Select(f => f.ToUpper()).OrderBy(f => f), Directory.GetFiles(Recus(num)).Select(Path.GetFileName).OrderBy(f => f));
            foreach (string f in fichiers)
                Assert.Equal(File.ReadAllBytes(Path.Combine(Documents, num, f)), File.ReadAllBytes(Path.Combine(Recus(num), f.ToUpper())));
        }

        [Fact]
        public void F1_StartEnvoieTousLesFichiersEtVideLaFile()
        {
            Preparer("100101");

            Assert.Equal(0, Programmes.Lancer(Exe, _travail, Url, "START", "100101", "x"));

            AssertRecu("100101", "100101.pdf", "annexe.pdf", "100101.pkid");
            // The state file is gone only if FinTransfert saw all three files at state 4.
            Assert.False(File.Exists(EtatServeur("100101")), "le transfert doit être terminé sur le serveur");
            Assert.False(File.Exists(FileAttente("100101")));
        }

        [Fact]
        public void F2_UnTransfertInterrompuDuMemePaquetReprendSansRenvoyerLesFichiersALEtat4()
        {
            Guid paquet = Preparer("100201");
            // Same package as the local .pkid, with the PDF already at state 4, the annex at 2 and
            // the .pkid at 3; only the two entries not at state 4 must arrive.
            TransfertSurServeur("100201", paquet, Tuple.Create("100201.pdf", (byte)4), Tuple.Create("annexe.pdf", (byte)2), Tuple.Create("100201.pkid", (byte)3));

            Assert.Equal(0, Programmes.Lancer(Exe, _travail, Url, "START", "100201", "x"));

            AssertRecu("100201", "annexe.pdf", "100201.pkid");
            Assert.False(File.Exists(EtatServeur("100201")));
            Assert.False(File.Exists(FileAttente("100201")));
        }

        [Fact]
        public void F2_UnAutrePaquetSurLeServeurEstSupprimeEtToutEstRenvoye()
        {
            Preparer("100202");
            // A new GUID differs from the one in the .pkid, so the transfer must be deleted and
            // all three files resent, even though every entry is at state 4.
            TransfertSurServeur("100202", Guid.NewGuid(), Tuple.Create("100202.pdf", (byte)4), Tuple.Create("annexe.pdf", (byte)4), Tuple.Create("100202.pkid", (byte)4));

            Assert.Equal(0, Programmes.Lancer(Exe, _travail, Url, "START", "100202", "x"));

            Assert.True(_services.AEteAppele("TRANSFERT DeleteTransfert 100202"));
            AssertRecu("100202", "100202.pdf", "annexe.pdf", "100202.pkid");
            Assert.False(File.Exists(FileAttente("100202")));
        }

        [Fact]
        public void F3_UnEchecEstRemisEnFileUneFoisPuisAnnuleSurLeServeur()
        {
            // Without a .pkid the send is expected to fail; the number is then cancelled on the
            // server and nothing is stored.
            Preparer("100301", pkid: false);

            Assert.Equal(0, Programmes.Lancer(Exe, _travail, Url, "START", "100301", "x"));

            Assert.True(_services.AEteAppele("TRANSFERT AnnulerTransfert 100301"));
            Assert.False(Directory.Exists(Recus("100301")));
            Assert.False(File.Exists(FileAttente("100301")), "l'annulation a réussi : la file est vidée");
        }

        [Fact]
        public void F3_ServiceInjoignableLaFileEstGardeeApresDeuxEssais()
        {
            Preparer("100302");

            // This URL targets port 9 rather than ServicesStub, so every call to the service
            // fails.
            Assert.Equal(0, Programmes.Lancer(Exe, _travail, "http://127.0.0.1:9/Transfert.asmx", "START", "100302", "x"));

            // Une ligne à la mise en file, une à la remise en file après le premier échec.
            Assert.Equal(2, File.ReadAllLines(FileAttente("100302")).Length);
        }

        [Fact]
        public void F4_StopRetireLeNumeroArreteLeTransfertPuisEnvoieLeReste()
        {
            Guid paquet = Preparer("100401");
            // The PDF is at state 4 and the annex at 3. The stub's StopTransfert puts every entry
            // not at 4 back to 2, which gives 4 then 2 in the check below.
            TransfertSurServeur("100401", paquet, Tuple.Create("100401.pdf", (byte)4), Tuple.Create("annexe.pdf", (byte)3));
            File.WriteAllText(FileAttente("100401"), "x");
            Preparer("100402");
            File.WriteAllText(FileAttente("100402"), "x");

            // STOP takes 100401 out of the queue and, as the asserts show, still sends the rest of
            // the queue, here 100402.
            Assert.Equal(0, Programmes.Lancer(Exe, _travail, Url, "STOP", "100401"));

            Assert.False(File.Exists(FileAttente("100401")));
            // Column 6 of each state line is Etat.
            Assert.Equal(new[] { "4", "2" }, File.ReadAllLines(EtatServeur("100401")).Select(l => l.Split('\t')[6]));
            Assert.False(Directory.Exists(Recus("100401")));
            AssertRecu("100402", "100402.pdf", "annexe.pdf", "100402.pkid");
            Assert.False(File.Exists(FileAttente("100402")));
        }

        [Fact]
        public void F5_CleanSupprimeLesOrphelinsEtLesDossiersDiffuses()
        {
            // 500009 has a queue file but no folder. For 500005 and 500003, whether the folder is
            // kept depends on the STATUT_DOC that LireChrono reads from chronos.txt in the shared
            // data, as the assertion messages state.
            File.WriteAllText(FileAttente("500009"), "x");
            Preparer("500005");
            Preparer("500003");

            Assert.Equal(0, Programmes.Lancer(Exe, _travail, Url, "CLEAN", "500005"));

            Assert.False(File.Exists(FileAttente("500009")), "file d'attente sans dossier");
            Assert.False(Directory.Exists(Path.Combine(Documents, "500005")), "STATUT_DOC 5");
            Assert.True(Directory.Exists(Path.Combine(Documents, "500003")), "STATUT_DOC 3");
        }

        [Fact]
        public void F5_CleanInterrogeLeServiceChronoSurLePortDuServiceTransfert()
        {
            using (ServicesStub autre = new ServicesStub(8081))
            {
                // A second stub on port 8081 with its own chronos.txt; finding the call logged
                // there shows the Chrono service was reached on the same port as the Transfert
                // URL.
                File.WriteAllText(Path.Combine(autre.Donnees, "chronos.txt"), "500105=5\n");
                Preparer("500105");

                Assert.Equal(0, Programmes.Lancer(Exe, _travail, "http://127.0.0.1:8081/Transfert.asmx", "CLEAN", "500105"));

                Assert.True(autre.AEteAppele("CHRONO LireChrono 500105"));
                Assert.False(Directory.Exists(Path.Combine(Documents, "500105")), "STATUT_DOC 5");
            }
        }

        [Fact]
        public void F5_CleanSupprimeLaFileDePlusDUnMoisEtLesDossiersDePlusDeDeuxMois()
        {
            // Two months and a day back, just past the two-month limit for folders; the queue file
            // below uses one month and a day for the one-month limit.
            DateTime vieux = DateTime.Now.AddMonths(-2).AddDays(-1);
            Preparer("600001");
            File.SetLastWriteTime(Path.Combine(Documents, "600001", "600001.pdf"), vieux);
            Preparer("600002");
            // The PDF is deleted before the folder date is set, because deleting a file updates
            // the folder's last write time and would undo the older date.
            File.Delete(Path.Combine(Documents, "600002", "600002.pdf"));
            Directory.SetLastWriteTime(Path.Combine(Documents, "600002"), vieux);
            Preparer("600003");
            // Only the folder date is old here; its PDFs were just written, so the folder must
            // stay.
            Directory.SetLastWriteTime(Path.Combine(Documents, "600003"), vieux);
            Preparer("600004");
            File.WriteAllText(FileAttente("600004"), "x");
            File.SetLastWriteTime(FileAttente("600004"), DateTime.Now.AddMonths(-1).AddDays(-1));

            Assert.Equal(0, Programmes.Lancer(Exe, _travail, Url, "CLEAN", "600001"));

            Assert.False(Directory.Exists(Path.Combine(Documents, "600001")), "pdf de plus de deux mois");
            Assert.False(Directory.Exists(Path.Combine(Documents, "600002")), "dossier sans pdf de plus de deux mois");
            Assert.True(Directory.Exists(Path.Combine(Documents, "600003")), "pdf récent : le dossier reste");
            Assert.False(File.Exists(FileAttente("600004")), "file de plus d'un mois");
            Assert.True(Directory.Exists(Path.Combine(Documents, "600004")));
        }

        [Fact]
        public void UneAutreInstanceLanceeStartLaisseLeNumeroEnFileSansRienEnvoyer()
        {
            Preparer("100701");
            // A running process with FileSender's name makes START leave the number queued without
            // calling the service. Arreter sits in finally so the process is stopped even when the
            // assert fails.
            Process autre = Programmes.Homonyme("Belnotix.Chrono.FileSender");
            try
            {
                Assert.Equal(0, Programmes.Lancer(Exe, _travail, Url, "START", "100701", "x"));
            }
            finally
            {
                Programmes.Arreter(autre);
            }
            Assert.True(File.Exists(FileAttente("100701")));
            Assert.False(_services.AEteAppele("TRANSFERT LireEtatTransfert 100701"));
        }

        [Fact]
        public void F6_SansActionLaFileEstEnvoyee()
        {
            Preparer("100601");
            File.WriteAllText(FileAttente("100601"), "x");

            // With no action argument, FileSender is expected to send what is already queued, here
            // 100601.
            Assert.Equal(0, Programmes.Lancer(Exe, _travail, Url));

            AssertRecu("100601", "100601.pdf", "annexe.pdf", "100601.pkid");
            Assert.False(File.Exists(FileAttente("100601")));
        }
    }
}
