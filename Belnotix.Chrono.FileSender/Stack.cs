/*
 * Keeps the queue of chronos awaiting transfer as marker files named after each chrono with the
 * EnAttente extension, next to per-chrono subfolders of documents. It adds in-memory bookkeeping
 * that lasts one run. GetSuivant hands out markers one at a time from a cached list; it refills
 * from disk only when the list is empty, skipping those already handed out. AjouterDansLaFile can
 * put a handed-out chrono back, and AjouterEssai and CombienEssai count attempts. Program calls
 * the Verif methods before draining; they purge markers without folders, folders whose chrono the
 * server reports finished, and old entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace Belnotix.Chrono.FileSender
{
    class Stack
    {
        private const string ExtEnAttente="EnAttente";

        /// <summary>
        /// Full marker paths still to hand out in this run, filled from disk by GetSuivant.
        /// </summary>
        List<string> _ListeAttente = new List<string>();
        /// <summary>
        /// Full paths already handed out; every refill excludes them, so a chrono comes back only
        /// if AjouterDansLaFile moves it here-from.
        /// </summary>
        List<string> _ListeTraite = new List<string>();
        /// <summary>
        /// One entry per attempt with duplicates kept, so counting a chrono gives its number of
        /// attempts.
        /// </summary>
        List<string> _ListeEssai = new List<string>();
        
        internal bool AjouterDansLaFile(string numChrono)
        {
            bool ret;
            string msg = string.Format("Ajout de {0} dans la file d'attente.", numChrono);
            string filename = Path.Combine(Constantes.CheminFileAttente, numChrono) + "." + ExtEnAttente;
            try
            {
            	LogManager.Info(msg);
                // Appending a timestamp creates the marker if absent and otherwise just adds a
                // line, so adding twice is harmless; success means the file exists afterwards.
                File.AppendAllText(filename, DateTime.Now.ToString() + Environment.NewLine);
                ret = File.Exists(filename);
            }
            catch (Exception ex)
            {
                ret = false;
                LogManager.Error(msg, ex);
            }
            // Runs whether or not the write succeeded: a chrono this Stack already handed out
            // moves to the end of the pending list, so GetSuivant returns it after those already
            // pending. A fresh Stack has nothing to move.
            if (_ListeTraite.Count > 0)
            {
                string strAfaire = _ListeTraite.Where(f => Path.GetFileNameWithoutExtension(f) == numChrono).FirstOrDefault();
                if (!string.IsNullOrEmpty(strAfaire))
                {
                    _ListeTraite.Remove(strAfaire);
                    _ListeAttente.Add(strAfaire);
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Returns true when no marker remains, including when none existed, since File.Delete
        /// raises no error for an absent file; the in-memory lists are left unchanged.
        /// </summary>
        internal bool SupprimerDeLaFile(string numChrono)
        {
            bool ret;
            string msg = string.Format("Suppression de {0} dans la file d'attente.", numChrono);
            string filename = Path.Combine(Constantes.CheminFileAttente, numChrono) + "." + ExtEnAttente;
            LogManager.Info(msg);
            try
            {
                File.Delete(filename);
                ret = !File.Exists(filename);
            }
            catch (Exception ex)
            {
                ret = false;
                // tenter encore 1 fois la suppression
                LogManager.Debug("Erreur de suppression " + filename, ex);
            }

            // One retry follows half a second after a failed first delete; either way the result
            // is read back from disk.
            if (!ret)
            {
                Thread.Sleep(500);
                LogManager.Debug("Deuxième essai : " + filename);
                try
                {
                    File.Delete(filename);
                }
                catch (Exception ex)
                {
                    LogManager.Error(msg, ex);
                }
            }
            ret = !File.Exists(filename);
            return ret;
        }

        internal string GetEnAttente()
        {
            return GetSuivant();
        }
        
        /// <summary>
        /// Example: with markers A and B on disk, the first call caches both and returns A, and the
        /// second returns B. The third rescans, drops A and B as already handed out, and returns an
        /// empty string unless a new marker has appeared.
        /// </summary>
        internal string GetSuivant()
        {
            string ret = string.Empty;
            if (_ListeAttente.Count == 0)
            {
                _ListeAttente = Directory.GetFiles(Constantes.CheminFileAttente, "*." + ExtEnAttente).ToList();
                // Except compares full path strings, which match because both lists come from
                // GetFiles on the same folder constant.
                _ListeAttente = _ListeAttente.Except(_ListeTraite).ToList();
            }
            if (_ListeAttente.Count > 0)
            {
                string chrono = _ListeAttente[0];
                _ListeAttente.Remove(chrono);
                _ListeTraite.Add(chrono);
                ret = Path.GetFileNameWithoutExtension(chrono);
            }
            return ret;
        }

        internal void AjouterEssai(string numChrono)
        {
            LogManager.Debug("Ajouter un essai pour " + numChrono);
            _ListeEssai.Add(numChrono);
        }
        
        internal int CombienEssai(string numChrono)
        {
            int ret = _ListeEssai.Where(e => e == numChrono).Count();
            LogManager.Debug(string.Format("CombienEssai {0} : {1}", numChrono, ret));
            return ret;
        }

        /// <summary>
        /// Vérifier que les dossiers contenus dans le fichier EnAttente sont bien présent.
        /// Supprimer les fichier EnAttente si le dossier n'est pas là
        /// </summary>
        internal void VerifAttente()
        {
            LogManager.Debug("Supprime les fichier EnAttente si le dossier n'est pas là");
            var DossiersEnAttente = Directory.GetFiles(Constantes.CheminFileAttente, "*." + ExtEnAttente).Select(la => Path.GetFileNameWithoutExtension(la));
            var Docs = Directory.GetDirectories(Constantes.CheminFileAttente).Select(d => Path.GetFileName(d)).ToList();
            // A marker with no subfolder of the same name is an orphan: A.EnAttente without folder
            // A is deleted. A folder without a marker is left to the next methods. Names must
            // match exactly, case included.
            var DossiersProbleme = DossiersEnAttente.Except(Docs).ToList();
            LogManager.Debug("Fichier EnAttente orphelins trouvés : " + DossiersProbleme.Count.ToString());
            DossiersProbleme.ForEach(id => {
                string fichier = Path.Combine(Constantes.CheminFileAttente, id + "." + ExtEnAttente);
                try
                {
                    LogManager.Debug("Suppression du fichier EnAttente : " + fichier);
                    File.Delete(fichier);
                }
                catch (Exception ex)
                {
                    LogManager.Debug("Erreur de suppression du fichier EnAttente : " + fichier, ex);
                }
            });
        }

        /// <summary>
        /// Vérifier que les dossiers contenus dans le dossier temp ne soient pas en attente.
        /// Supprimer les dossiers dont le chrono est difusé (statut_doc 5)
        /// </summary>
        internal void VerifDiffuse()
        {
            LogManager.Debug("Supprime les dossiers qui ne sont pas en attente et dont le chrono est difusé (statut_doc 5)");
            // Only folders without a marker are candidates, and only their chronos are looked up
            // on the server.
            List<string> DossiersOrphelins = Directory.GetDirectories(Constantes.CheminFileAttente).Select(d => Path.GetFileName(d)).Except(Directory.GetFiles(Constantes.CheminFileAttente, "*." + ExtEnAttente).Select(ea=>Path.GetFileNameWithoutExtension(ea))).ToList();
            LogManager.Debug("Fichier orphelins trouvés : " + DossiersOrphelins.Count.ToString());
            DossiersOrphelins.ForEach(id =>
            {
                try
                {
                    // One client per folder, closed after its call. The address comes from
                    // UrlChrono, which stays empty unless a transfer URL was passed to Init.
                    DataSet ds;
                    using (ServiceChrono.ChronoSoapClient clt = new ServiceChrono.ChronoSoapClient())
                    {
                        clt.Endpoint.Address = new System.ServiceModel.EndpointAddress(Constantes.UrlChrono);
                        ds = clt.LireChrono(id);
                    }
                    // The folder is deleted only when the first INFOCHRONO row has a STATUT_DOC
                    // equal to ClosDiffusionTerminee. A missing result, table, row or value leaves
                    // it in place without logging, and a value that is not an integer throws into
                    // the catch below.
                    if (ds != null)
                    {
                        if (ds.Tables.Contains("INFOCHRONO"))
                        {
                            if (ds.Tables["INFOCHRONO"].Rows.Count > 0)
                            {
                                if (!ds.Tables["INFOCHRONO"].Rows[0].IsNull("STATUT_DOC"))
                                {
                                    if (int.Parse(ds.Tables["INFOCHRONO"].Rows[0]["STATUT_DOC"].ToString()) == Constantes.ClosDiffusionTerminee)
                                    {
                                        LogManager.Debug("Suppression du dossier orphelin : " + id);
                                        // The folder is removed with the documents it still holds.
                                        // An error is caught and logged at Debug level only.
                                        Directory.Delete(Path.Combine(Constantes.CheminFileAttente, id), true);
                                    }
                                    else
                                        LogManager.Debug("Dossier orphelin : " + id + " non ClosDiffusionTerminee");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Debug("Erreur de suppression du dossier orphelin : " + id, ex);
                }
            });
        }

        /// <summary>
        /// Vérifier que les dossiers et Fichiers Attente contenus dans le dossier temp ne soient pas trops vieux (plus de 1 mois).
        /// </summary>
        internal void VerifTropVieux()
        {
            // Makes three passes: markers last written over a month ago, then marker-less folders
            // whose PDF is older than two months, then marker-less folders with no PDF whose own
            // last write is older than two months.
            LogManager.Debug("Suppression des dossiers et des fichiers en attente trop vieux");
            // suppeession des fichiers en attente d'un mois
            Directory.GetFiles(Constantes.CheminFileAttente, "*." + ExtEnAttente).Where(la => File.GetLastWriteTime(la) < DateTime.Now.AddMonths(-1)).ToList().ForEach(
                chemin => {
                    try
                    {
                            File.Delete(chemin);
                            LogManager.Debug("Suppression du fichier EnAttente trop vieux (1 mois) : " + chemin);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Debug("Suppression du fichier EnAttente trop vieux (1 mois) : " + chemin, ex);
                    }
                });

            // suppression des dossiers sans fichier en attente et des vieux pdf
            var DossierSansEnAttente = Directory.GetDirectories(Constantes.CheminFileAttente).Select(d => Path.GetFileName(d)).Except(Directory.GetFiles(Constantes.CheminFileAttente, "*." + ExtEnAttente).Select(la => Path.GetFileNameWithoutExtension(la)));
            // Both queries are deferred, so each ToList below rescans the disk, and folders whose
            // markers the first pass just deleted count as marker-less. The PDF looked for in
            // folder X is the file X.pdf inside it.
            var dpDossier = DossierSansEnAttente.Select(id => new { Chemin = Path.Combine(Constantes.CheminFileAttente, id), Pdf = Path.Combine(Path.Combine(Constantes.CheminFileAttente, id), id) + ".pdf" });

            dpDossier.Where(dp => File.Exists(dp.Pdf) && File.GetLastWriteTime(dp.Pdf) < DateTime.Now.AddMonths(-2)).Select(dp => dp.Chemin).ToList().ForEach(
                dossier => {
                    try
                    {
                        Directory.Delete(dossier, true);
                        LogManager.Debug("Suppression du dossier, pdf trop vieux (2 mois) : " + dossier);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Debug("Suppression du dossier, pdf trop vieux (2 mois) : " + dossier, ex);
                    }
                });

            // The Directory.Exists test skips folders that the PDF pass just removed, whose PDF no
            // longer exists once they are gone.
            dpDossier.Where(dp => !File.Exists(dp.Pdf) && Directory.Exists(dp.Chemin) && Directory.GetLastWriteTime(dp.Chemin) < DateTime.Now.AddMonths(-2)).Select(dp => dp.Chemin).ToList().ForEach(
                dossier =>
                {
                    try
                    {
                        Directory.Delete(dossier, true);
                        LogManager.Debug("Suppression du dossier trop vieux (2 mois) : " + dossier);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Debug("Suppression du dossier trop vieux (2 mois) : " + dossier, ex);
                    }
                });
        }
    }
}
