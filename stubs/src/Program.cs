// Stand-in des services web de la société (Transfert.asmx, Chrono.asmx, References.asmx) pour ce
// poste : ce n'est pas le serveur de la société. Il répond en SOAP 1.1 aux seules opérations que
// les trois programmes appellent, avec les noms et les espaces de noms de leurs contrats, et garde
// ses données dans un dossier (parametres.txt, chronos.txt, le zip du kit, transferts/, recus/).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Belnotix.Chrono.Stubs
{
    /// <summary>
    /// Une entrée de transfert, comme TransfertInfo côté client (mêmes membres, même ordre).
    /// </summary>
    class Entree
    {
        public string NumChrono, Nom, Utilisateur, Machine;
        public Guid IdPackage, CleFichier;
        public short NombreFichiers, NumeroFichier;
        public byte Etat;
    }

    static class Program
    {
        const string NsSoap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string NsReferences = "http://www.belnotix.com/services/chrono/references/2009/10";
        const string NsChrono = "http://www.belnotix.com/services/chrono/chrono/2009/10";

        static string Donnees;

        static void Main(string[] args)
        {
            string prefixe = args.Length >= 1 ? args[0] : "http://127.0.0.1:80/";
            Donnees = Path.GetFullPath(args.Length >= 2 ? args[1] : Path.Combine("stubs", "data"));
            HttpListener ecoute = new HttpListener();
            ecoute.Prefixes.Add(prefixe);
            ecoute.Start();
            Console.WriteLine("Stand-in des services à l'écoute sur {0}, données dans {1}.", prefixe, Donnees);
            // Requests are handled one at a time on this thread: GetContext blocks until the next
            // one, and any other request waits until Traiter and its reply are done, whereas an
            // ASMX service hosted in IIS can serve requests concurrently.
            while (true)
            {
                HttpListenerContext ctx = ecoute.GetContext();
                try
                {
                    Traiter(ctx);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Erreur : {0}", ex.Message);
                    Repondre(ctx, 500, w =>
                    {
                        w.WriteStartElement("soap", "Fault", NsSoap);
                        w.WriteElementString("faultcode", "soap:Server");
                        w.WriteElementString("faultstring", ex.Message);
                        w.WriteEndElement();
                    });
                }
            }
        }

        static void Traiter(HttpListenerContext ctx)
        {
            string action = (ctx.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            string operation = action.Substring(action.LastIndexOf('/') + 1);
            string service = Path.GetFileNameWithoutExtension(ctx.Request.Url.AbsolutePath).ToUpperInvariant();
            XmlDocument requete = new XmlDocument();
            requete.Load(ctx.Request.InputStream);
            XmlElement corps = requete.GetElementsByTagName("Body", NsSoap).Cast<XmlElement>().First();
            XmlElement op = corps.ChildNodes.OfType<XmlElement>().First();
            Console.WriteLine("{0} {1} {2}", service, operation, Valeur(op, "numChrono"));

            switch (service + "/" + operation)
            {
                case "TRANSFERT/LireEtatTransfert":
                    RepondreEntrees(ctx, operation, Lire(Valeur(op, "numChrono")));
                    break;
                case "TRANSFERT/DeleteTransfert":
                case "TRANSFERT/AnnulerTransfert":
                    File.Delete(FichierEtat(Valeur(op, "numChrono")));
                    RepondreValeur(ctx, NsReferences, operation, "true");
                    break;
                case "TRANSFERT/InitialiserTransfert":
                    List<Entree> entrees = Enfant(op, "transfertInfos").ChildNodes.OfType<XmlElement>().Select(LireEntree).ToList();
                    entrees.ForEach(e => e.Etat = 2);
                    if (entrees.Count > 0)
                        Ecrire(entrees[0].NumChrono, entrees);
                    RepondreEntrees(ctx, operation, entrees);
                    break;
                case "TRANSFERT/EnvoyerFichier":
                    RepondreValeur(ctx, NsReferences, operation, EnvoyerFichier(op).ToString());
                    break;
                case "TRANSFERT/FinTransfert":
                    RepondreValeur(ctx, NsReferences, operation, FinTransfert(Valeur(op, "numChrono")).ToString());
                    break;
                case "TRANSFERT/StopTransfert":
                    string num = Valeur(op, "numChrono");
                    List<Entree> enCours = Lire(num);
                    enCours.Where(e => e.Etat != 4).ToList().ForEach(e => e.Etat = 2);
                    if (enCours.Count > 0)
                        Ecrire(num, enCours);
                    ctx.Response.StatusCode = 202;
                    ctx.Response.ContentLength64 = 0;
                    ctx.Response.Close();
                    break;
                case "CHRONO/LireChrono":
                    LireChrono(ctx, Valeur(op, "numChrono"));
                    break;
                case "REFERENCES/LireParametre":
                    string valeur;
                    Reglages("parametres.txt").TryGetValue(Valeur(op, "nomParametre"), out valeur);
                    RepondreValeur(ctx, NsReferences, operation, valeur ?? string.Empty);
                    break;
                case "REFERENCES/InstallKit":
                    string kit = Directory.GetFiles(Donnees, "*.zip").OrderBy(f => f).FirstOrDefault();
                    RepondreValeur(ctx, NsReferences, operation, kit == null ? null : Convert.ToBase64String(File.ReadAllBytes(kit)));
                    break;
                default:
                    throw new InvalidOperationException(string.Format("Opération inconnue : {0} {1}", ctx.Request.Url.AbsolutePath, action));
            }
        }

        /// <summary>
        /// Enregistre le fichier reçu, puis le passe à l'état 4 si sa clé MD5 est celle annoncée.
        /// </summary>
        static byte EnvoyerFichier(XmlElement op)
        {
            string num = Valeur(op, "numChrono");
            short numero = short.Parse(Valeur(op, "numeroFichier"));
            byte[] contenu = Convert.FromBase64String(Valeur(op, "contenu") ?? string.Empty);
            string dossier = Path.Combine(Donnees, "recus", num);
            Directory.CreateDirectory(dossier);
            File.WriteAllBytes(Path.Combine(dossier, Path.GetFileName(Valeur(op, "nomFichier"))), contenu);

            List<Entree> entrees = Lire(num);
            Entree entree = entrees.FirstOrDefault(e => e.NumeroFichier == numero);
            if (entree == null)
                return 0;
            Guid cle;
            using (MD5 md5 = MD5.Create())
                cle = new Guid(md5.ComputeHash(contenu));
            if (cle == entree.CleFichier)
            {
                entree.Etat = 4;
                Ecrire(num, entrees);
            }
            return entree.Etat;
        }

        /// <summary>
        /// 6 quand tous les fichiers sont à l'état 4 (le transfert est alors terminé et oublié),
        /// sinon le plus petit état tenu.
        /// </summary>
        static byte FinTransfert(string num)
        {
            List<Entree> entrees = Lire(num);
            if (entrees.Count == 0)
                return 0;
            if (entrees.All(e => e.Etat == 4))
            {
                File.Delete(FichierEtat(num));
                return 6;
            }
            return entrees.Min(e => e.Etat);
        }

        /// <summary>
        /// DataSet avec une table INFOCHRONO, une ligne quand chronos.txt connaît le numéro, écrit
        /// avec son schéma et en diffgram comme le fait un service ASMX.
        /// </summary>
        static void LireChrono(HttpListenerContext ctx, string num)
        {
            DataSet ds = new DataSet("NewDataSet");
            DataTable table = ds.Tables.Add("INFOCHRONO");
            table.Columns.Add("NUM_CHRONO", typeof(string));
            table.Columns.Add("STATUT_DOC", typeof(int));
            string statut;
            if (Reglages("chronos.txt").TryGetValue(num, out statut))
                table.Rows.Add(num, int.Parse(statut));
            ds.AcceptChanges();
            Repondre(ctx, 200, w =>
            {
                w.WriteStartElement("LireChronoResponse", NsChrono);
                w.WriteStartElement("LireChronoResult");
                ((IXmlSerializable)ds).WriteXml(w);
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        static void RepondreValeur(HttpListenerContext ctx, string ns, string operation, string valeur)
        {
            Repondre(ctx, 200, w =>
            {
                w.WriteStartElement(operation + "Response", ns);
                if (valeur != null)
                    w.WriteElementString(operation + "Result", ns, valeur);
                w.WriteEndElement();
            });
        }

        static void RepondreEntrees(HttpListenerContext ctx, string operation, List<Entree> entrees)
        {
            Repondre(ctx, 200, w =>
            {
                w.WriteStartElement(operation + "Response", NsReferences);
                w.WriteStartElement(operation + "Result");
                foreach (Entree e in entrees)
                {
                    w.WriteStartElement("TransfertInfo");
                    w.WriteElementString("NumChrono", e.NumChrono);
                    w.WriteElementString("IdPackage", e.IdPackage.ToString());
                    w.WriteElementString("NombreFichiers", e.NombreFichiers.ToString());
                    w.WriteElementString("NumeroFichier", e.NumeroFichier.ToString());
                    w.WriteElementString("Nom", e.Nom);
                    w.WriteElementString("CleFichier", e.CleFichier.ToString());
                    w.WriteElementString("Etat", e.Etat.ToString());
                    w.WriteElementString("Utilisateur", e.Utilisateur);
                    w.WriteElementString("Machine", e.Machine);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        static void Repondre(HttpListenerContext ctx, int statut, Action<XmlWriter> corps)
        {
            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", NsSoap);
                w.WriteStartElement("soap", "Body", NsSoap);
                corps(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            ctx.Response.StatusCode = statut;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = ms.Length;
            ctx.Response.OutputStream.Write(ms.ToArray(), 0, (int)ms.Length);
            ctx.Response.Close();
        }

        static XmlElement Enfant(XmlElement parent, string nom)
        {
            return parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == nom);
        }

        static string Valeur(XmlElement parent, string nom)
        {
            XmlElement e = Enfant(parent, nom);
            return e == null ? null : e.InnerText;
        }

        static Entree LireEntree(XmlElement e)
        {
            return new Entree
            {
                NumChrono = Valeur(e, "NumChrono"),
                IdPackage = new Guid(Valeur(e, "IdPackage")),
                NombreFichiers = short.Parse(Valeur(e, "NombreFichiers")),
                NumeroFichier = short.Parse(Valeur(e, "NumeroFichier")),
                Nom = Valeur(e, "Nom"),
                CleFichier = new Guid(Valeur(e, "CleFichier")),
                Etat = byte.Parse(Valeur(e, "Etat")),
                Utilisateur = Valeur(e, "Utilisateur"),
                Machine = Valeur(e, "Machine"),
            };
        }

        /// <summary>
        /// L'état d'un transfert : transferts/NUMERO.txt, une ligne par fichier, les membres de
        /// TransfertInfo séparés par des tabulations.
        /// </summary>
        static string FichierEtat(string num)
        {
            return Path.Combine(Donnees, "transferts", num + ".txt");
        }

        static List<Entree> Lire(string num)
        {
            string fichier = FichierEtat(num);
            if (!File.Exists(fichier))
                return new List<Entree>();
            return File.ReadAllLines(fichier).Where(l => l.Length > 0).Select(l => l.Split('\t')).Select(c => new Entree
            {
                NumChrono = c[0], IdPackage = new Guid(c[1]), NombreFichiers = short.Parse(c[2]), NumeroFichier = short.Parse(c[3]),
                Nom = c[4], CleFichier = new Guid(c[5]), Etat = byte.Parse(c[6]), Utilisateur = c[7], Machine = c[8],
            }).ToList();
        }

        static void Ecrire(string num, List<Entree> entrees)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FichierEtat(num)));
            File.WriteAllLines(FichierEtat(num), entrees.Select(e => string.Join("\t", e.NumChrono, e.IdPackage, e.NombreFichiers,
                e.NumeroFichier, e.Nom, e.CleFichier, e.Etat, e.Utilisateur, e.Machine)));
        }

        /// <summary>
        /// Un fichier de réglages du dossier de données : des lignes nom=valeur.
        /// </summary>
        static Dictionary<string, string> Reglages(string nom)
        {
            string fichier = Path.Combine(Donnees, nom);
            if (!File.Exists(fichier))
                return new Dictionary<string, string>();
            return File.ReadAllLines(fichier).Where(l => l.Contains("="))
                .Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0].Trim(), p => p[1].Trim());
        }
    }
}
