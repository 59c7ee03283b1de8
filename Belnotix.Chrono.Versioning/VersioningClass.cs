/*
 * Decides whether a local Chrono install needs an update. The constructor makes sure the download
 * folder exists and sets Init. The caller then supplies the current version, service URL, type and
 * station kind, and calls SetUpdateVersion to read the published and mandatory versions from the
 * service. It then asks IsCurrentVersionOk, IsMajObligatoire and IsNomade. TranslateVersion parses
 * the version strings, and the default Version 0.0 stands for an unreadable or missing value,
 * which makes both checks fall back to no update.
 */
using System;
using Belnotix.Chrono.Versioning.ServiceReference;
using System.ServiceModel;
using System.IO;

namespace Belnotix.Chrono.Versioning
{
    public class VersioningClass
    {
        /// <summary>
        /// Répertoire de téléchargement de des maj
        /// </summary>
        private string DownloadPath = @"C:\Belnotix\Chrono\Install";

        /// <summary>
        /// Url du service
        /// </summary>
        public string UrlService = string.Empty;

        /// <summary>
        /// Type de version
        /// </summary>
        public string TypeVersion = string.Empty;

        /// <summary>
        /// Indique le staut d'initialisation de la classe
        /// </summary>
        public bool Init = true;

        /// <summary>
        /// Numéro de version à mettre à jour depuis les ressources du poste courant (IEMS ou CHRONO EXE)
        /// </summary>
        protected internal Version CurentVersion = new Version();

        /// <summary>
        /// Numéro de version à mettre à jour depuis le service
        /// </summary>
        public Version UpdateVersion = new Version();

        /// <summary>
        /// Lowest version that is still acceptable; it stays 0.0 until the service provides it.
        /// </summary>
        private Version _VersionObligatoire = new Version();

        /// <summary>
        /// Indique si le service à répondu au constroleur de version
        /// </summary>
        protected internal bool ServiceDisponible = true;
        
        private bool _nomade = false;


        protected internal string NomFichierZip
        {
            get
            {
                // Package name depends on UpdateVersion, so it is only meaningful after
                // SetUpdateVersion, e.g. C:\Belnotix\Chrono\Install\3.5.2_Install.zip.
                return Path.Combine(DownloadPath, string.Format("{0}_Install.zip", UpdateVersion.ToString()));
            }
        }

        /// <summary>
        /// Initialise la classe
        /// </summary>
        public VersioningClass()
        {
            bool _init = true;


            if(!Directory.Exists(DownloadPath))
            {
                try
                {
                    Directory.CreateDirectory(DownloadPath);
                }
                catch (Exception ex)
                {
                    Journal.WriteError(ex.Message);
                }
                finally
                {
                    // Init is true only if the folder exists after the attempt; a creation error
                    // is logged, never thrown.
                    _init = Directory.Exists(DownloadPath);
                }
            }

            Init = _init;
            if (Init)
                Journal.Write(@"Init Ok");
            else
                Journal.WriteError(string.Format("Le dossier '{0}' n'existe pas.", DownloadPath));
        }

        /// <summary>
        /// Récupére la version courante depuis les ressource du poste
        /// </summary>
        /// <param name="version"></param>
        protected internal void SetCurrentVersion(string version)
        {
            CurentVersion = TranslateVersion(version);
        }


        /// <summary>
        /// Lance la recherche de version d'installation dispo
        /// </summary>
        public void SetUpdateVersion()
        {
            // Once a call fails, ServiceDisponible stays false, and later calls on this instance
            // return without retrying.
            if (ServiceDisponible)
            {
                try
                {
                    Journal.Write(@"Recherche d'une mise à jour.");

                    using (ReferencesSoapClient RC = new ReferencesSoapClient())
                    {
                        // The URL given on the command line replaces the endpoint address from
                        // configuration.
                        RC.Endpoint.Address = new EndpointAddress(UrlService);
                        // Parameter names are built from TypeVersion, so EXE reads VersionEXE and
                        // VersionEXEObligatoire.
                        UpdateVersion = TranslateVersion(RC.LireParametre(string.Format("Version{0}", TypeVersion)));
                        // If this second call fails, UpdateVersion is already set while
                        // _VersionObligatoire stays 0.0, so the update is then never mandatory.
                        _VersionObligatoire = TranslateVersion(RC.LireParametre(string.Format("Version{0}Obligatoire", TypeVersion)));
                    }
                }
                catch (Exception ex)
                {
                    // A failure counts as a warning, not an error. A null reply also ends up here,
                    // because TranslateVersion calls Split on it.
                    Journal.Write(string.Format("Service '{0}' non disponible.", UrlService));
                    Journal.WriteWarning(ex.Message);
                    ServiceDisponible = false;
                }
            }
        }

        private Version TranslateVersion(string version)
        {
            Version ver = new Version();
            string[] items = version.Split('.');
            if (items.Length >= 1)
            {
                int major = 0;
                if (int.TryParse(items[0], out major))
                    if (items.Length >= 2)
                    {
                        int minor = 0;
                        if (int.TryParse(items[1], out minor))
                        {
                            ver = new Version(major, minor);
                            if (items.Length >= 3)
                            {
                                int build = -1;
                                if (int.TryParse(items[2], out build))
                                {
                                    ver = new Version(major, minor, build);
                                    if (items.Length >= 4)
                                    {
                                        int revision = -1;
                                        if (int.TryParse(items[3], out revision))
                                            ver = new Version(major, minor, build, revision);
                                    }
                                }
                            }
                        }
                    }
            }
            return ver;
        }

        /// <summary>
        /// Vérifie si la version courante à mettre à jour est n'dur à jour
        /// </summary>
        /// <returns>Boolean</returns>
        protected internal bool IsCurrentVersionOk()
        {
            bool result = true;
            Version _null = new Version();
            // When either version is 0.0 the result stays true, so an unreadable version never
            // triggers an update, only a warning.
            if (CurentVersion.CompareTo(_null) != 0 && UpdateVersion.CompareTo(_null) != 0)
            {
                // Undefined parts count as -1, so 3.5 is lower than 3.5.0, and a current 3.5.1
                // against an update 3.5.2 gives false.
                result = CurentVersion >= UpdateVersion;

                Journal.Write(string.Format("Curent Version '{0}', Update Version ({1}).", CurentVersion.ToString(), UpdateVersion.ToString()));
                if (result)
                    Journal.Write(string.Format("L'application '{0}' est à jour.",  CurentVersion.ToString()));
                else
                    Journal.WriteWarning(string.Format("L'application '{0}' n'est pas à jour ({1}).", CurentVersion.ToString(), UpdateVersion.ToString()));
            }
            else
            {
                Journal.WriteWarning(string.Format("La version de l'application '{0}' ou de la mise à jour '{1}' n'est pas valide.", CurentVersion.ToString(), UpdateVersion.ToString()));
            }
            return result;
        }


        public bool IsMajObligatoire()
        {
            bool result = false;
            Version _null = new Version();
            // The update is mandatory only when both versions are readable and the current one is
            // strictly lower, so 3.4 against 3.5 gives true and 3.5 against 3.5 gives false.
            if (CurentVersion.CompareTo(_null) != 0 && _VersionObligatoire.CompareTo(_null) != 0)
            {
                result = CurentVersion < _VersionObligatoire;
            }

            // A non-mandatory result is logged as a warning and so adds to the warning count.
            if (result)
                Journal.Write("Mise à jour obligatoire.");
            else
                Journal.WriteWarning("Mise à jour non obligatoire.");

            return result;
        }

        public bool IsNomade()
        {
            bool result = _nomade;
            if (result)
                Journal.Write("Poste nomade.");
            else
                Journal.Write("Poste en agence.");

            return result;
        }

        public void SetNomade(string arg)
        {
            // Only the text NOMADE, in any case, marks a nomad station; any other value means an
            // agency station, and a null argument throws.
            _nomade = arg.ToUpper().Equals("NOMADE");
        }
    }
}
