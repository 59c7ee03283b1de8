/*
 * Runs one pass of the sender: it sets up logging, reads positional arguments (service address,
 * action, chrono number), and can record or cancel one chrono. Then, if the Threads check reports
 * the process alone, it can purge stale queue entries and drains the queue through Transfert, one
 * chrono at a time. Queue state lives in the marker files handled by Stack. A START or STOP call
 * also falls through to the full drain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using System.Threading;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace Belnotix.Chrono.FileSender
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // initialise log4net pour que les messages ecrit dans le log.
            System.IO.FileInfo ficonflog4net = new System.IO.FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "log4net.config"));
            // Reads log4net.config beside the executable; the appender renamed below must be
            // defined there for the rename to take effect.
            log4net.Config.XmlConfigurator.Configure(ficonflog4net);

            // change le nom du fichier log pour le rendre unique à l'appli exe.
            string fichierlog = @"C:\Temp\Logs\Belnotix.Chrono.FileSender_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log";
            // The date in the name gives one file per day, and CleanLog then removes files in that
            // folder older than 30 days.
            LogManager.ChangeLogFileName("RollingFileAppender", fichierlog);
            LogManager.CleanLog(fichierlog, 30);

            LogManager.Info(new string('-', 60));
            LogManager.Info("Demarrage de l'application " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".exe.");
            LogManager.Info(new string('-', 60));
            LogManager.Info(string.Format("Paramètres : \"{0}\"", string.Join("\", \"", args)));
            LogManager.Info(new string('-', 60));


            bool bIsLancer = true;
            bool IsCleanDossiers = false;
            // le premier paramètre est l'adresse du service de transfert
            if (args.Length >= 1)
                Constantes.UrlTransfert = args[0];
            // Runs after the address is stored so that UrlChrono can be derived from it.
            Constantes.Init();

            if (args.Length >= 2)
            {
                string strAction = args[1].ToUpper();
                if (args.Length >= 3)
                {
                    string numChrono = args[2];
                    // START requires a fourth argument to be present, though only three are read;
                    // it writes the marker file and waits three seconds when that succeeds.
                    if (strAction == "START" && args.Length >= 4)
                    {
                        if (new Stack().AjouterDansLaFile(numChrono))
                        {
                            System.Threading.Thread.Sleep(3000);
                        }
                    }
                    else if (strAction == "STOP" && args.Length >= 3)
                    {
                        // Stopping proceeds only when no marker remains afterwards, which includes
                        // the case where none existed.
                        if (new Stack().SupprimerDeLaFile(numChrono))
                        {
                            Transfert tr = new Transfert(numChrono);
                            tr.StopTransfert(numChrono);
                        }
                    }
                }
                // CLEAN needs only two arguments; a third is read as a chrono number but unused
                // unless the action is START or STOP.
                if (strAction == "CLEAN")
                {
                    IsCleanDossiers = true;
                }
            }
            #region traitement de la lancement de mutex
            if (bIsLancer)
            {
                // maintenant ce regarde toute seul
                Threads pth = new Threads();

                // The check is made up to three times with one-second pauses; the first true
                // answer lets the run continue, and a third false answer skips both cleaning and
                // transfer.
                if (!pth.IsToutSeul())
                {
                    System.Threading.Thread.Sleep(1000);

                    if (!pth.IsToutSeul())
                    {
                        System.Threading.Thread.Sleep(1000);
                        bIsLancer = pth.IsToutSeul();
                        if (!bIsLancer)
                            LogManager.Info("L'application est déjà ouverte sur une autre instance.");
                    }
                }
            }
            #endregion
            #region clean dossiers
            if (bIsLancer && IsCleanDossiers)
            {
                Stack pfs = new Stack();
                LogManager.Info("Recherche et suppression des ID orphelins.");
                pfs.VerifAttente();
                LogManager.Info("Recherche et suppression des ID déjà diffusés (statut_doc=5).");
                pfs.VerifDiffuse();
                LogManager.Info("Recherche et suppression des ID trops anciens.");
                pfs.VerifTropVieux();
            }
            #endregion
            #region transfert des fichiers en attente
            if (bIsLancer)
            {
                // Sans boucle de messages sur ce thread, le contexte de synchronisation de WinForms
                // bloquerait sous Mono la réponse des appels aux services.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                NotifyIcon ni = new NotifyIcon();
                ni.Icon = Belnotix.Chrono.FileSender.Properties.Resources.FileSender;
                ni.Visible = true;

                // A single Stack serves the whole loop, because its in-memory lists remember which
                // chronos were handed out and how many attempts each had.
                Stack stack = new Stack();
                bool IsErreur = false;
                int nbTransferts = 0;

                string numChrono = stack.GetEnAttente();
ni.Text = "Chrono, transfert au serveur en cours...";
                while (numChrono != string.Empty)
                {
                    LogManager.Info(string.Format("Chrono en attente '{0}' trouvé.", numChrono));
                    nbTransferts = nbTransferts + 1;
                    Transfert transfert = new Transfert(numChrono);
                    // The attempt is counted before transferring, so CombienEssai is 1 after a
                    // first failure and 2 after a second.
                    stack.AjouterEssai(numChrono);

                    if (!transfert.Transferer())
                    {
                        IsErreur = true;
                        // After a first failure, the marker is rewritten and the chrono goes back
                        // to the end of the in-memory queue for one more try in this run. After a
                        // second failure, MettreEnAttente is called, and the marker is removed
                        // only if it returns true; otherwise the marker waits for a later run.
                        if (stack.CombienEssai(numChrono) < 2)
                        {
                            stack.AjouterDansLaFile(numChrono);
                        }
                        else
                        {
                            if(transfert.MettreEnAttente(numChrono))
                                stack.SupprimerDeLaFile(numChrono);
                        }
                        System.Threading.Thread.Sleep(3000);
                    }
                    else
                    {
                        stack.SupprimerDeLaFile(numChrono);
                        transfert.StopTransfert(numChrono);
                        System.Threading.Thread.Sleep(1000);
                    }
                    // Returns an empty string, ending the loop, once neither the cached list nor a
                    // fresh folder scan holds a chrono not yet handed out.
                    numChrono = stack.GetSuivant();
                }
ni.Text = "Chrono, transfert au serveur terminé.";

                    // The balloon shows only if at least one chrono was processed and none failed;
                    // the pause keeps the icon visible while it is displayed.
                    if (!IsErreur && nbTransferts > 0)
                    {
                        ni.ShowBalloonTip(3000, "Chrono", "Tous les documents ont été transférés avec succès.", ToolTipIcon.Info);
                        LogManager.Info("Tous les documents ont été transférés avec succès.");
                        System.Threading.Thread.Sleep(3000);
                    }

                    ni.Visible = false;
            }
            #endregion

            LogManager.Info("Arrêt de l'application " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".exe." + Environment.NewLine);
        }
    }
}
