/*
 * Entry point of the version checker. It needs at least four arguments: type EXE or DLL, current
 * version, service URL and station kind. It compares the installed version with the one the
 * service publishes and, when needed, starts Belnotix.Chrono.Install.exe from the same folder and
 * shows frmInfo. The exit code is 0 when nothing is needed, no update is mandatory or arguments
 * are missing. It is 1 when the update is mandatory and 2 when the installer process is already
 * running.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Belnotix.Chrono.Versioning
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            int result = 0;

            if (args.Length >= 4)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Assembly ass = Assembly.GetEntryAssembly();

                if (args[0] == "EXE" || args[0] == "DLL")
                {
                    Processus proc = new Processus();

                    // This checks for the installer process. When it is running nothing is logged,
                    // because the journal is never started on this path.
                    if (proc.isApplicationDejaLancee("Belnotix.Chrono.Install"))
                    {
                        result = 2;
                        frmInfo frm = new frmInfo();
                        frm.labelTitre.Text = "Mise à jour de Chrono";
                        frm.labelMessage.Text = "Le contrôleur de version est déjà en cours d’exécution. Vérifiez si une notification n'est pas déjà affichée sinon relancez l'application.";
                        frm.labelVersion.Text = string.Empty;
                        frm.ShowDialog();
                    }
                    else
                    {
                        // The log path is set before Debut so the default is not used;
                        // Belnotix.Chrono.Versioning.exe gives Belnotix.Chrono.Versioning.EXE.log.
                        Journal.FichierJournal = Path.ChangeExtension(ass.Location, "." + args[0] + ".log");
                        Journal.Debut();
                        Journal.Write(string.Format("Parametre 1 : '{0}'", args[0]));
                        Journal.Write(string.Format("Parametre 2 : '{0}'", args[1]));
                        Journal.Write(string.Format("Parametre 3 : '{0}'", args[2]));
                        Journal.Write(string.Format("Parametre 4 : '{0}'", args[3]));
                        VersioningClass VC = new VersioningClass();
                        // If the download folder could not be created, the run ends with result 0
                        // and no check.
                        if (VC.Init)
                        {
                            // TypeVersion and UrlService must be set before SetUpdateVersion,
                            // which uses both to query the service.
                            VC.TypeVersion = args[0];
                            VC.SetCurrentVersion(args[1]);
                            VC.UrlService = args[2];
                            VC.SetNomade(args[3]);
                            VC.SetUpdateVersion();

                            if (!VC.IsCurrentVersionOk())
                            {
                                string pathExe = Path.GetDirectoryName(ass.Location);
                                string installExe = Path.Combine(pathExe, "Belnotix.Chrono.Install.exe");
                                bool majObligatoire = VC.IsMajObligatoire();


                                // Because of short-circuiting, IsNomade and its log line run only
                                // when the update is not mandatory.
                                if (majObligatoire || !VC.IsNomade())
                                {
                                    result = majObligatoire ? 1 : 0;
                                    // The installer receives the type, URL and station kind but
                                    // not the current version. It starts before the modal dialog,
                                    // whose text gets the versions in place of the <ENCOURS> and
                                    // <MAJ> placeholders.
                                    proc.Executer(installExe, new string[] { args[0], args[2], args[3] });
                                    frmInfo frm = new frmInfo();
                                    frm.labelVersion.Text = frm.labelVersion.Text.Replace("<ENCOURS>", VC.CurentVersion.ToString()).Replace("<MAJ>", VC.UpdateVersion.ToString());


                                    frm.ShowDialog();
                                }
                                else if (File.Exists(VC.NomFichierZip))
                                {
                                    // A nomad station with an optional update installs silently
                                    // only when the package is already downloaded.
                                    result = 0;
                                    proc.Executer(installExe, new string[] { args[0], args[2], args[3] });
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
