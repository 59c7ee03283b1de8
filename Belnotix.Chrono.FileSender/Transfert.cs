using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

using Belnotix.Chrono.FileSender.ServiceTransfert;
using System.ServiceModel;

namespace Belnotix.Chrono.FileSender
{
    /// <summary>
    /// Tranfert des fichiers pdf d'un bon chrono vers le serveur de collecte
    /// </summary>
    class Transfert
    {
        #region Variables

        /// <summary>
        /// Numéro chrono du bon dont les fichiers doivent être transferer
        /// </summary>
        private string _NumChrono = string.Empty;

        /// <summary>
        /// Liste des chemins complets des fichiers du bon chrono
        /// </summary>
        private List<string> _ListeFichiers;

        /// <summary>
        /// Nom et chemin complet du fichier .pkid contenant les clés d'identification
        /// </summary>
        private string _FichierKey;

        /// <summary>
        /// Liste des informations de transferts
        /// </summary>
        private List<TransfertInfo> _TransfertInfos;

        /// <summary>
        /// Clés d'identification de la collecte déjà connue sur le serveur s'il y a une collecte en cours.
        /// </summary>
        private Guid _IdPackage;

        #endregion Variables

        private bool Erreur = false;


        #region Constructeur

        /// <summary>
        /// Constructeur pour le tranfert des fichiers pdf
        /// </summary>
        /// <param name="numChrono">Numéro chrono du bon dont les fichiers doivent être transferer</param>
        public Transfert(string numChrono)
        {
            _NumChrono = numChrono;
            _ListeFichiers = new List<string>();
            _FichierKey = string.Empty;
            _IdPackage = Guid.Empty;
        }

        #endregion Constructeur


        #region Public

        /// <summary>
        /// Transfert physique des fichiers
        /// </summary>
        /// <returns>Vrai si tout c'est bien passé, sinon faux</returns>
        internal bool Transferer()
        {
            // Fichiers
            if (!ChargerFichiers())
                return false;
            // Sleep(0) only gives up the rest of the time slice between steps. It has no effect on
            // the order of the transfer.
            Thread.Sleep(0);
            // Identifiants
            if (!LireIdPackage())
                return false;
            Thread.Sleep(0);
            // Lire l'état de transfert sur le serveur
            bool bTransfertTrouveServeur = IsTransfertEnCours();
            // IsTransfertEnCours returns false both when nothing is found and when the call
            // throws or the server keeps another package. Erreur is the only way to tell those apart.
            if (Erreur)
                return false;

            // si au moins un fichier est encore à l'état 1, le transfert est réinitialisé
            if ((bTransfertTrouveServeur) && (TransfertInfosCount(Constantes.Etat1_InitTransfert) > 0))
                bTransfertTrouveServeur = false;

            Thread.Sleep(0);
            //initialisation du fichier d'échange sur le serveur
            if (!bTransfertTrouveServeur)
                if (!InitialiserFichierEchange())
                    return false;
            Thread.Sleep(0);

            // Initialisation du transfert sur le serveur
            if (!bTransfertTrouveServeur)
                if (!InitialiserTransfert()) // si le transfert n'a pas été trouvé sur le serveur
                    return false;
            Thread.Sleep(0);

            // envoi les fichiers interrompus de l'état serveur précédent.
            int index = 0;
            for (; index < _TransfertInfos.Count; index++)
            {
                if (_TransfertInfos[index].Etat == Constantes.Etat2_FinInit)
                {
                    _TransfertInfos[index].Etat = Constantes.Etat3_TransfertFichier;
                    if (EnvoyerFichier(index))
                        _TransfertInfos[index].Etat = Constantes.Etat4_FinFichier;
                    Thread.Sleep(0);
                }
            }

            // envoi les fichiers restants
            index = 0;
            // Covers both the files freshly initialised by the server and the state 2 files whose
            // first retry failed. Those failed ones get exactly one more attempt here.
            for (; index < _TransfertInfos.Count; index++)
            {
                if (_TransfertInfos[index].Etat == Constantes.Etat3_TransfertFichier)
                {
                    if (EnvoyerFichier(index))
                        _TransfertInfos[index].Etat = Constantes.Etat4_FinFichier;
                    Thread.Sleep(0);
                }
            }

            // si tous les fichiers n'ont pas été transferés, le transfert n'est pas terminé
            if (TransfertInfosCount(Constantes.Etat4_FinFichier) < _TransfertInfos.Count)
                return false;

            // Termine le transfert
            if (!TerminerTransfert())
                return false;
            Thread.Sleep(0);

            return true;
        }

        #endregion Public

        #region Private

        /// <summary>
        /// Obtient la liste des fichiers d'un bon et le fichier de clés d'identification
        /// </summary>
        /// <returns>Vrai si tout c'est bien passé, sinon faux</returns>
        private bool ChargerFichiers()
        {
            bool bProcessOk = false;
            string strPath = Path.Combine(Constantes.CheminDocuments, _NumChrono);
            
            try
            {
                _ListeFichiers = Directory.GetFiles(strPath, "*.*").ToList();
                // The key file is part of _ListeFichiers, so it is also counted, hashed and sent
                // like the PDF files.
                _FichierKey = _ListeFichiers.Where(a => Path.GetExtension(a).ToUpper().Equals(".PKID")).FirstOrDefault();
                if (string.IsNullOrEmpty(_FichierKey))
                    _FichierKey = string.Empty;
            
                // The folder must contain at least one file and a .pkid file. Having only the key
                // file still passes this check.
                bProcessOk = (_ListeFichiers.Count > 0) && (!string.IsNullOrEmpty(_FichierKey));
            
                if (!bProcessOk)
                    LogManager.Error("ChargerFichiers " + strPath + @"\*.* : Fichiers manquants.");
            }

            catch (Exception ex)
            {
                _ListeFichiers = new List<string>();
                _FichierKey = string.Empty;
                LogManager.Error("ChargerFichiers " + strPath + @"\*.*", ex);
            }
            return bProcessOk;
        }

        /// <summary>
        /// Lecture de l'identifiant de tranfert
        /// </summary>
        /// <returns>Vrai si tout c'est bien passé, sinon faux</returns>
        private bool LireIdPackage()
        {
            bool bProcessOk = false;
            _IdPackage = Guid.Empty;

            try
            {
                // The whole file content must parse as a GUID; any other format throws and is
                // logged. An all-zero GUID parses but is rejected below.
                _IdPackage = new Guid(File.ReadAllText(_FichierKey));
                bProcessOk = _IdPackage != Guid.Empty ;
                if(!bProcessOk)
                    LogManager.Error("LireIdPackage " + _FichierKey + " : Clé vide");
            }

            catch (Exception ex)
            {
                _IdPackage = Guid.Empty;
                LogManager.Error("LireIdPackage " + _FichierKey, ex);
            }
            return bProcessOk;
        }

        /// <summary>
        /// Initialise les informations de transfert
        /// </summary>
        /// <returns>Vrai si tout c'est bien passé, sinon faux</returns>
        private bool InitialiserFichierEchange()
        {
            bool bProcessOk = false;
            short shtCountTotal = 0;
            short shtNumFichier = 0;
            _TransfertInfos = new List<TransfertInfo>(_ListeFichiers.Count);
            TransfertInfo info;

            // un bon pdf peut contenir plusieurs pdf
            foreach (string strFichier in _ListeFichiers)
            {
                info = new TransfertInfo();
                info.NumChrono = _NumChrono;
                info.IdPackage = _IdPackage;
                // The count is cast to short, so more than 32767 files would wrap to a negative
                // value.
                info.NombreFichiers = (short)_ListeFichiers.Count;
                // File numbers are 1-based and follow Directory.GetFiles order, e.g. 3 files get
                // numbers 1, 2 and 3.
                info.NumeroFichier = shtNumFichier = (short)(shtNumFichier + 1);
                info.Nom = Path.GetFileName(strFichier).ToUpper();
                info.CleFichier = CalculerCleFichier(strFichier);
                info.Etat = Constantes.Etat1_InitTransfert;
                info.Utilisateur = Environment.UserName.ToUpper();
                info.Machine =  Environment.MachineName.ToUpper();

                if (info.CleFichier != Guid.Empty)
                    shtCountTotal++;

                _TransfertInfos.Add(info);
            }

            // Succeeds only when every file got a non-empty MD5 key. The second test also depends
            // on the short counters not wrapping.
            bProcessOk = shtCountTotal == (short)_ListeFichiers.Count && shtCountTotal == shtNumFichier;

            if (!bProcessOk)
                LogManager.Error("InitialiserFichierEchange : Au moins un fichier a une clé invalide.");

            return bProcessOk;
        }

        /// <summary>
        /// Calcul de la clé d'un fichier à transferer
        /// </summary>
        /// <param name="fichier">Nom et chemin complet du fichier pdf</param>
        /// <returns></returns>
        private Guid CalculerCleFichier(string fichier)
        {
            Guid gRetour;
            FileStream Fs = null;

            try
            {
                Fs = File.Open(fichier, FileMode.Open, FileAccess.Read, FileShare.Read);
                // An MD5 digest is 16 bytes, exactly the size of a Guid, so the hash is used
                // directly as the file key. A read failure gives Guid.Empty instead.
                using (MD5CryptoServiceProvider Md5 = new MD5CryptoServiceProvider())
                    gRetour = new Guid(Md5.ComputeHash(Fs));
                Fs.Close();
                Fs.Dispose();
            }

            catch (Exception ex)
            {
                gRetour = Guid.Empty;
                LogManager.Error("CalculerCleFichier " + fichier, ex);
            }

            finally
            {
                if (Fs != null)
                    Fs.Close();
                Fs = null;
            }

            return gRetour;
        }

        /// <summary>
        /// Vérifie si le chrono et son package sont encore en cours sur le serveur
        /// </summary>
        /// <returns></returns>
        private bool IsTransfertEnCours()
        {
            bool bRetour = false;
            Erreur = false;

            try
            {
                using (TransfertSoapClient Service = NewService())
                {
                    // _TransfertInfos is replaced by the server's view here. That list drives the send
                    // loops whenever the transfer is resumed.
                    _TransfertInfos = Service.LireEtatTransfert(_NumChrono).ToList();
                    if (_TransfertInfos.Count > 0)
                    {
                        // The server transfer is resumed only when it belongs to the same package as
                        // the local .pkid key. Another package must be deleted, else the transfer fails.
                        bRetour = (_TransfertInfos[0].IdPackage == _IdPackage) && (_IdPackage != Guid.Empty);
                        if (!bRetour)
                            Erreur = !Service.DeleteTransfert(_NumChrono);
                    }
                }
            }

            catch (Exception ex)
            {
                Erreur = true;
                LogManager.Error("IsTransfertEnCours", ex);
            }

            return bRetour;
        }

        /// <summary>
        /// Demande l'initialisation du transfert des fichiers
        /// </summary>
        /// <returns>Vrai si tout c'est bien passé, sinon faux</returns>
        private bool InitialiserTransfert()
        {
            bool bProcessOk = false;
            Erreur = false;

            try
            {
                List<TransfertInfo> info;
                using (TransfertSoapClient service = NewService())
                    info = service.InitialiserTransfert(_TransfertInfos.ToArray()).ToList();
                // The server must echo back one entry per file. Its returned entries, with their
                // states, then replace the local ones.
                bProcessOk = info.Count == _TransfertInfos.Count;
                if (bProcessOk)
                    _TransfertInfos = info;
                else
                    LogManager.Error("InitialiserTransfert : Le serveur n'a pas initialiser tous les fichiers.");
            }

            catch (Exception ex)
            {
                Erreur = true;
                LogManager.Error("InitialiserTransfert", ex);
            }

            return bProcessOk;
        }

        /// <summary>
        /// Envoi le fichier correspondant au pdf d'un bon.
        /// </summary>
        /// <param name="indexInfo">Position dans la liste des fichiers à envoyer</param>
        /// <returns>Vrai si tout c'est bien passé, sinon faux</returns>
        private bool EnvoyerFichier(int indexInfo)
        {
            bool bProcessOk = false;
            string strFichier = string.Empty;
            byte[] content;
            TransfertSoapClient Service;
            byte iEtatDistant;

            Erreur = false;
            try
            {
                // Files are matched by upper-case file name, because Nom was stored in upper case.
                // First() throws when nothing matches, so the empty-string check below is never
                // the path taken.
                strFichier = _ListeFichiers.Where(f => Path.GetFileName(f).ToUpper().Equals(_TransfertInfos[indexInfo].Nom)).First();
                if (!string.IsNullOrEmpty(strFichier))
                {
                    content = File.ReadAllBytes(strFichier);
                    using (Service = NewService())
                        iEtatDistant = Service.EnvoyerFichier(
                                _TransfertInfos[indexInfo].NumChrono, _TransfertInfos[indexInfo].NumeroFichier, _TransfertInfos[indexInfo].Nom, content);
                    content = null;
                    // A send counts as done only when the server reports state 4.
                    bProcessOk = iEtatDistant == Constantes.Etat4_FinFichier;
                    if (!bProcessOk)
                        LogManager.Error("EnvoyerFichier " + strFichier + " : Echec de transfert, état serveur " + iEtatDistant);
                }
            }

            catch (Exception ex)
            {
                bProcessOk = false;
                Erreur = true;
                LogManager.Error("EnvoyerFichier", ex);
            }

            return bProcessOk;
        }

        /// <summary>
        /// Demande la fin du tranfert sur le fichier
        /// </summary>
        /// <returns></returns>
        private bool TerminerTransfert()
        {
            bool bProcessOk = false;
            Erreur = false;

            try
            {
                byte iEtatDistant;
                using (TransfertSoapClient service = NewService())
                    iEtatDistant = service.FinTransfert(_NumChrono);
                // Finalisation counts as done only when the server reports state 6.
                bProcessOk = iEtatDistant == Constantes.Etat6_FinTransfert;
                if (!bProcessOk)
                {
                    LogManager.Error("TerminerTransfert " + _NumChrono + " : Echec, Etat serveur " + iEtatDistant);
                }
            }

            catch (Exception ex)
            {
                bProcessOk = false;
                Erreur = true;
                LogManager.Error("TerminerTransfert", ex);
            }

            return bProcessOk;
        }

        /// <summary>
        /// Nombre de fichiers dont l'état est comme spécifié
        /// </summary>
        /// <param name="etat">Etat des fichiers recherchés</param>
        /// <returns></returns>
        private int TransfertInfosCount(byte etat)
        {
            int count = _TransfertInfos.Where(ti => ti.Etat == etat).Count();
            return count;
        }

        /// <summary>
        /// Arrête le transfert pour mise en attente de la machine
        /// </summary>
        /// <param name="numChrono"></param>
        internal void StopTransfert(string numChrono)
        {
            Erreur = false;
            try
            {
                using (TransfertSoapClient Service = NewService())
                    Service.StopTransfert(numChrono);
                LogManager.Debug("StopTransfert " + numChrono);
            }

            catch (Exception ex)
            {
                Erreur = true;
                LogManager.Error("StopTransfert " + numChrono, ex);
            }
        }

        /// <summary>
        /// Met un transfert en attente
        /// </summary>
        /// <param name="numChrono">Numéro du bon de transport</param>
        /// <returns> Retourne vrai si le transfert a été mis en attente, faux n'a pas été mis en attente</returns>
        internal bool MettreEnAttente(string numChrono)
        {
            bool bProcessOk = false;
            Erreur = false;

            try
            {
                // Suspending calls the server's AnnulerTransfert operation.
                using (TransfertSoapClient Service = NewService())
                    bProcessOk = Service.AnnulerTransfert(numChrono);
                LogManager.Debug(string.Format("MettreEnAttente {0} : {1}", numChrono, bProcessOk));
            }

            catch (Exception ex)
            {
                Erreur = true;
                bProcessOk = false;
                LogManager.Error("MettreEnAttente " + numChrono, ex);
            }

            return bProcessOk;
        }

        /// <summary>
        /// Connexion au service de transfert sur le serveur
        /// </summary>
        /// <returns></returns>
        private TransfertSoapClient NewService()
        {
            // A new client is built for every call, with its address taken from
            // Constantes.UrlTransfert instead of the configured endpoint. Each caller closes it.
            return new TransfertSoapClient() {Endpoint = {Address = new EndpointAddress(Constantes.UrlTransfert)}};
        }

        #endregion Private

    }
}
