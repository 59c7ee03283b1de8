/*
 * Writes timestamped lines to one log file, using static state shared by the whole process. The
 * first Write, WriteError or WriteWarning call runs Debut. Debut picks the file (by default the
 * entry assembly's path with a .log extension), overwrites it with a banner and sets Init, so the
 * banner is written only once per run. WriteError and WriteWarning also raise counters, which Fin
 * reports in a closing banner appended to the same file. File errors are swallowed, so logging
 * never interrupts the caller.
 */
using System;
using System.IO;
using System.Reflection;

namespace Belnotix.Chrono.Versioning
{
    public class Journal
    {
        /// <summary>
        /// Chemin vers le fichier journal
        /// </summary>
        public static string FichierJournal = string.Empty;

        /// <summary>
        /// Nom du site
        /// </summary>
        internal static string NomSite = string.Empty;

        /// <summary>
        /// Nombre de fichiers traités
        /// </summary>
        internal static Int64 AnnexeFileCount = 0;

        /// <summary>
        /// Nombre de warnings et d'erreurs
        /// </summary>
        private static Int64 WarningCount = 0;
        private static Int64 ErrorCount = 0;


        /// <summary>
        /// Indique si le fichier journal est initialisé
        /// </summary>
        private static Boolean Init = false;


        public static void WriteError(string Message)
        {
            // The error is counted before writing, so Fin's total includes it even when the file
            // write fails.
            ErrorCount++;
            Write("<ERROR> " + Message);
        }

        public static void WriteWarning(string Message)
        {
            WarningCount++;
            Write("<WARNING> " + Message);
        }

        /// <summary>
        /// Ecrit une ligne dans le journal
        /// </summary>
        /// <param name="Message">Ligne à écrire</param>
        public static void Write(string Message)
        {
            // If the caller never set FichierJournal or called Debut, this call starts the default
            // log next to the entry executable.
            if (!Init)
                Debut();

            // Message must not be null because of Trim. The outer Trim drops the leading space
            // when NomSite is empty, so 'Init Ok' becomes '<timestamp> : Init Ok'.
            Message = string.Format("{0} {1} : {2}", NomSite, DateTime.Now, Message.Trim()).Trim();

            if (FichierJournal == string.Empty)
            {
                Console.WriteLine(Message);
            }
            else
            {
                // A locked file or missing folder is ignored here, so the line is silently lost.
                try
                {
                    File.AppendAllText(Journal.FichierJournal, Message + Environment.NewLine);
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Procédure de début du fichier journal
        /// </summary>
        public static void Debut()
        {
            // The Init check stops a second call from truncating the log. Program sets
            // FichierJournal first, so the default path below is skipped for it.
            if (!Init)
            {
                // The name and version come from the assembly that contains this class, while the
                // default path comes from the entry assembly.
                string NomFichier = Assembly.GetExecutingAssembly().ManifestModule.Name;
                string Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                if (FichierJournal == string.Empty)
                {
                    FichierJournal = Path.ChangeExtension(Assembly.GetEntryAssembly().Location, ".log");
                }

                string Debut = "************************************************************" + Environment.NewLine;
                Debut = Debut + string.Format("* Application : {0}", NomFichier) + Environment.NewLine;
                Debut = Debut + string.Format("* Version     : {0}", Version) + Environment.NewLine;
                Debut = Debut + string.Format("* Serveur     : {0}", Environment.MachineName) + Environment.NewLine;
                Debut = Debut + string.Format("* Utilisateur : {0}\\{1}", Environment.UserDomainName, Environment.UserName) + Environment.NewLine;
                Debut = Debut + string.Format("* Site        : {0}", NomSite) + Environment.NewLine;
                Debut = Debut + string.Format("* Début       : {0}", DateTime.Now) + Environment.NewLine;
                Debut = Debut + "************************************************************" + Environment.NewLine;
                try
                {
                    // WriteAllText replaces any previous log, so each run starts a new file.
                    File.WriteAllText(FichierJournal, Debut);
                }
                catch
                {
                }

                // Init is set even if the banner could not be written, so Debut is not retried and
                // later lines keep appending.
                Init = true;
            }
        }

        /// <summary>
        /// Procédure de fin de fichier journal
        /// </summary>
        internal static void Fin()
        {
            string Fin = "************************************************************" + Environment.NewLine;
            Fin = Fin + string.Format("* Fichiers : {0}", AnnexeFileCount) + Environment.NewLine;
            Fin = Fin + string.Format("* Warnings : {0}", WarningCount) + Environment.NewLine;
            Fin = Fin + string.Format("* Erreurs  : {0}", ErrorCount) + Environment.NewLine;
            Fin = Fin + string.Format("* Fin      : {0}", DateTime.Now) + Environment.NewLine;
            Fin = Fin + "************************************************************" + Environment.NewLine + Environment.NewLine + Environment.NewLine;
            try
            {
                // Fin does not check Init, so if FichierJournal is still empty this call fails and
                // the failure is ignored.
                File.AppendAllText(FichierJournal, Fin);
            }
            catch
            {
            }
        }
    }
}
