/*
 * Prepares and starts a workstation update from an install kit. DownloadPath and UpdateVersion are
 * shared state that must be set first: they give the zip path, which files CleanOldVersion keeps,
 * and the extraction folder. A caller can check for another running copy, clear older downloads,
 * fetch the zip from the SOAP service, extract it into a folder named after the version, then
 * launch the installer file. Most steps catch their exceptions, log them to Journal and report
 * failure by returning false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Ionic.Zip;
using Belnotix.Chrono.Versioning.ServiceReference;
using System.ServiceModel;
using System.Diagnostics;
using System.Windows;

namespace Belnotix.Chrono.Install
{
  class InstallClass
  {
    #region getters/setters methods

    /// <summary>
    /// Everything under this folder except the current version's files is treated as disposable by
    /// CleanOldVersion.
    /// </summary>
    protected internal string DownloadPath = @"C:\Belnotix\Chrono\Install";
    /// <summary>
    /// A new Version() prints as "0.0", so the zip name would be "0.0_Install.zip" until a version
    /// is assigned.
    /// </summary>
    protected internal Version UpdateVersion = new Version();
    protected internal string NomFichierZip
    {
      // For version 2.1.3 this gives C:\Belnotix\Chrono\Install\2.1.3_Install.zip; CleanOldVersion
      // matches the same suffix, so the two must change together.
      get { return Path.Combine(DownloadPath, UpdateVersion.ToString() + "_Install" + ".zip"); }
    }

    #endregion

    #region membres

    // Controle si l'application n'est pas déjà lancée. 
    protected internal bool isApplicationDejaLancee()
    {
      Process current = Process.GetCurrentProcess();
      Process[] processes = Process.GetProcesses();

      for (int i = 0; i < processes.Length; i++)
      {
        Process checkedProcess = processes[i];

        // Controle qu'il n'y a pas un autre processus du même nom.
        // Un processus terminé depuis la liste (Versioning qui vient de lancer l'installeur) n'a plus de nom.
        try
        {
          // Matching is by process name only, and the current process is excluded by Id so it does
          // not match itself.
          if (checkedProcess.Id != current.Id && checkedProcess.ProcessName.Equals(current.ProcessName))
            return true;
        }
        catch (InvalidOperationException)
        {
        }
      }

      return false;
    }

    // Efface les anciennes versions téléchargées.
    protected internal void CleanOldVersion()
    {
      // These listings are outside any try block, so a missing DownloadPath throws to the caller.
      List<string> files = Directory.GetFiles(DownloadPath, "*.zip").ToList<string>();
      List<string> directories = Directory.GetDirectories(DownloadPath).ToList<string>();
      Belnotix.Chrono.Versioning.Journal.Write("Suppression des anciens téléchargements.");

      // Names are upper-cased before comparing, so the current version's zip is kept whatever its
      // case.
      foreach (string fichier in files)
        if (!fichier.ToUpper().EndsWith(UpdateVersion.ToString().ToUpper() + "_INSTALL" + ".ZIP"))
          try
          {
            File.Delete(fichier);

          }
          catch (Exception myEx)
          {
            Belnotix.Chrono.Versioning.Journal.WriteWarning(myEx.Message);
          }

      // Each subfolder is deleted with its contents; a failure on one entry is logged as a warning
      // and the loop moves on to the next.
      foreach (string repertoire in directories)
        if (!repertoire.ToUpper().EndsWith(UpdateVersion.ToString().ToUpper() + "_INSTALL"))
          try
          {
            Directory.Delete(repertoire, true);

          }
          catch (Exception myEx)
          {
            Belnotix.Chrono.Versioning.Journal.WriteWarning(myEx.Message);
          }
    }

    // Telechargement du kit Install et sauvegarde sur le post de travail.
    protected internal bool DownloadKit(string urlService)
    {
      bool diskFileExist;
      ReferencesSoapClient myService = null;
      string localFileName = NomFichierZip;
      // An existing zip counts as a finished kit and is not downloaded again.
      diskFileExist = File.Exists(localFileName);

      if (!diskFileExist)
        try
        {
          Belnotix.Chrono.Versioning.Journal.Write("Telechargement du kit d'installation.");
          myService = new ReferencesSoapClient();
          myService.Endpoint.Address = new EndpointAddress(urlService);

          // Recuperation du fichier d'installation.
          byte[] fichierByte = myService.InstallKit();

          // A null reply writes nothing and the method returns false.
          if (fichierByte != null)
          {
            Belnotix.Chrono.Versioning.Journal.Write(string.Format("Enregistrement du fichier '{0}'.", localFileName));
            // Ecrit à côté puis renomme : un fichier interrompu ne passe pas pour un kit téléchargé.
            File.WriteAllBytes(localFileName + ".tmp", fichierByte);
            File.Move(localFileName + ".tmp", localFileName);
          }
          else
          {
            Belnotix.Chrono.Versioning.Journal.WriteError("Erreur de téléchargement du fichier.");
            diskFileExist = false;
          }

          myService.Close();
          myService = null;
          fichierByte = null;
          // The result comes from checking the disk again after the write and rename.
          diskFileExist = File.Exists(localFileName);
        }
        catch (Exception myEx)
        {
          Belnotix.Chrono.Versioning.Journal.WriteError(myEx.Message);
          diskFileExist = false;
          // Abort is used here because the call may have failed mid-exchange.
          if (myService != null)
            myService.Abort();
        }
      else
        Belnotix.Chrono.Versioning.Journal.Write(string.Format("Le fichier de mise à jour '{0}' est déjà présent.", localFileName));

      return diskFileExist;
    }

    // Décompresse le kit installation.
    protected internal bool DecompressKit()
    {
      bool succes = false;

      // Files are extracted into a folder named by the version alone, for example …\Install\2.1.3.
      string fileOut = Path.Combine(DownloadPath, UpdateVersion.ToString());
      string fileIn = NomFichierZip;

      if (File.Exists(fileIn))
      {
        try
        {
          Belnotix.Chrono.Versioning.Journal.Write(string.Format("Decompression du fichier '{0}'.", fileIn));
          // OverwriteSilently lets a second run replace files left by an earlier extraction.
          using (ZipFile myFileZip = new ZipFile(fileIn))
            myFileZip.ExtractAll(fileOut, ExtractExistingFileAction.OverwriteSilently);
          succes = true;
        }
        catch (Exception myEx)
        {
          Belnotix.Chrono.Versioning.Journal.WriteError(myEx.Message);
          succes = false;
        }
      }

      // A missing zip also ends here with false, since succes was never set.
      if (succes)
        Belnotix.Chrono.Versioning.Journal.Write("Kit d'installation disponible.");
      else
        Belnotix.Chrono.Versioning.Journal.WriteError("Kit d'installation non disponible.");

      return succes;
    }

    // Installe le kit sur le poste de travail.
    protected internal void Installer(string fichierMsi)
    {
      try
      {
        Belnotix.Chrono.Versioning.Journal.Write(string.Format("Installation de '{0}'.", fichierMsi));
        Process myProcess = new Process();
        // The file name is passed without its folder and the working directory is set to that
        // folder instead.
        myProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(fichierMsi);
        myProcess.EnableRaisingEvents = false;
        myProcess.StartInfo.FileName = Path.GetFileName(fichierMsi);
        // The method does not wait for the installer to finish, and a start failure is only
        // logged, so the caller gets no result.
        myProcess.Start();
      }
      catch (Exception err)
      {
        Belnotix.Chrono.Versioning.Journal.WriteError(err.Message);
      }
    }
    #endregion
  }
}
