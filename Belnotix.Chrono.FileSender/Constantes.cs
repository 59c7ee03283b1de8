/*
 * Holds the folder paths, service addresses and state codes shared by the sender, and prepares
 * them at startup. Program stores the first command-line argument in UrlTransfert and then calls
 * Init, which creates the queue folder and derives UrlChrono. Stack reads both the folder and
 * UrlChrono afterwards, so Init must run first.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;

namespace Belnotix.Chrono.FileSender
{
    static class Constantes
    {
        /// <summary>
        /// Stays empty unless Program receives at least one argument; Init derives UrlChrono only
        /// when this is non-empty.
        /// </summary>
        internal static string UrlTransfert = string.Empty;
        internal static string UrlChrono = string.Empty;

        // Chemin du Dossier Temp ou sont conservé les fichiers en attente
        internal const string CheminFileAttente = @"C:\Belnotix\Chrono\DocumentsTmp";
        // Chemin du dossier Temp ou sont conservé les fichiers en attente prêt à l'envoi 
        internal const string CheminDocuments = @"C:\Belnotix\Chrono\DocumentsTmp";

        // ORIGINE Service Chrono / addwtcontenu
        // SENS du contenu : Pc belnotix vers le serveur chrono
        internal const Byte Etat1_InitTransfert = 1;
        internal const Byte Etat2_FinInit = 2;
        internal const Byte Etat3_TransfertFichier = 3;
        internal const Byte Etat4_FinFichier = 4;
        internal const Byte Etat5_TransfertTermine = 5;
        internal const Byte Etat6_FinTransfert = 6;

        /// <summary>
        /// Stack.VerifDiffuse compares a chrono's STATUT_DOC with this value to decide whether its
        /// local folder can be removed.
        /// </summary>
        internal const int ClosDiffusionTerminee = 5;

        internal static void Init()
        {
            // A creation failure is only logged, and startup carries on without the folder.
            if (!Directory.Exists(CheminFileAttente))
            {
                try
                {
                    Directory.CreateDirectory(CheminFileAttente);
                }
                catch (Exception ex)
                {
                    LogManager.Error(string.Format("Erreur de création du dossier {0}.", CheminFileAttente), ex);
                }
            }
            if (!Directory.Exists(CheminDocuments))
            {
                try
                {
                    Directory.CreateDirectory(CheminDocuments);
                }
                catch (Exception ex)
                {
                    LogManager.Error(string.Format("Erreur de création du dossier {0}.", CheminDocuments), ex);
                }
            }
            // Resolves Chrono.asmx against the transfer address, replacing its last path segment:
            // a base path /app/Transfert.asmx gives /app/Chrono.asmx. A malformed address throws
            // from the Uri constructor, uncaught here.
            if (UrlTransfert != string.Empty)
            {
                Uri tr = new Uri(UrlTransfert);
                UrlChrono = new Uri(tr, "Chrono.asmx").ToString();
            }
        }
    }
}
