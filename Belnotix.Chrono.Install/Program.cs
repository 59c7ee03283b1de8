/*
 * Installs a Chrono update once the version checker has decided one is due. It takes three
 * arguments: type, service URL and site kind. When no other copy of the installer is running, it
 * opens a journal named after the type and sets up a VersioningClass to find the update version.
 * It then finds the setup package, either on the shared drive or by downloading and unpacking the
 * kit. Finally it asks the user through frmNotification and runs the MSI only on OK.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Belnotix.Chrono.Install
{
  static class Program
  {
    /// <summary>
    /// Point d'entrée principal de l'application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      // With fewer than three arguments the program does nothing. Versioning passes its own
      // arguments 0, 2 and 3, in that order.
      if (args.Length >= 3)
      {
        Assembly myAssembly = Assembly.GetEntryAssembly();
        InstallClass myInstallClass = new InstallClass();

        // Controle que la mise à jour ne soit pas déjà en cours d'execution.
        if (!myInstallClass.isApplicationDejaLancee())
        {
          // Configuration du Journal.
          Belnotix.Chrono.Versioning.Journal.FichierJournal = Path.ChangeExtension(myAssembly.Location, "." + args[0] + ".log");
          Belnotix.Chrono.Versioning.Journal.Debut();
          Belnotix.Chrono.Versioning.Journal.Write(string.Format("Parametre 1 : '{0}'", args[0]));
          Belnotix.Chrono.Versioning.Journal.Write(string.Format("Parametre 2 : '{0}'", args[1]));
          Belnotix.Chrono.Versioning.Journal.Write(string.Format("Parametre 3 : '{0}'", args[2]));

          // Lancement de l'installation si Versioning est en mesure de s'executer.
          Belnotix.Chrono.Versioning.VersioningClass myVersioning = new Belnotix.Chrono.Versioning.VersioningClass();
          if (myVersioning.Init)
          {
            myVersioning.TypeVersion = args[0];
            myVersioning.UrlService = args[1];
            myVersioning.SetNomade(args[2]);
            myVersioning.SetUpdateVersion();

            // Copied before setupPath is built, because a downloaded kit's MSI sits in a
            // sub-folder named after this version.
            myInstallClass.UpdateVersion = myVersioning.UpdateVersion;
            myInstallClass.CleanOldVersion();

            string setupPath = @"S:\DCI\Rapsos\Chrono\Chrono Utilisateur.msi";
            // A non-nomad station installs straight from the shared MSI when that file exists.
            // Otherwise the kit is downloaded, and a failed download leaves succes false, so no
            // notification appears.
            bool succes = !myVersioning.IsNomade() && File.Exists(setupPath);
            if (!succes)
            {
              // Récupération du kit d'installation. 
              if (myInstallClass.DownloadKit(myVersioning.UrlService))
              {
                // Decompression du fichier d'installation et récupération du chemin du fichier d'installation.
                succes = myInstallClass.DecompressKit();
                // For example, an update version printing as 2.3 gives DownloadPath\2.3\Chrono
                // Utilisateur.msi.
                setupPath = Path.Combine(Path.Combine(myInstallClass.DownloadPath, myInstallClass.UpdateVersion.ToString()), "Chrono Utilisateur.msi");
              }
            }

            // Controle que le kit est bien disponible.
            if (succes)
            {
              Application.EnableVisualStyles();
              Application.SetCompatibleTextRenderingDefault(false);
              Belnotix.Chrono.Versioning.frmNotification myNotificationForm = new Belnotix.Chrono.Versioning.frmNotification();
              // The "Plus tard" link appears only on a nomad station with an optional update.
              // Elsewhere the link is hidden and Installer is the only choice offered.
              myNotificationForm.linkPlusTard.Visible = !myVersioning.IsMajObligatoire() && myVersioning.IsNomade();
              DialogResult dResult = myNotificationForm.ShowDialog();

              myNotificationForm.Close();
              myNotificationForm.Dispose();
              myNotificationForm = null;

              // Lancement de l'installation.
              if (dResult == DialogResult.OK)
                myInstallClass.Installer(setupPath);
              else
                Belnotix.Chrono.Versioning.Journal.Write("Ne pas installer.");
            }
          }
        }
      }
    }
  }
}
