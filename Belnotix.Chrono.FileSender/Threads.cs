using System.Diagnostics;

namespace Belnotix.Chrono.FileSender
{
    /// <summary>
    /// Detects whether another instance of this program is already running, so the caller can
    /// refuse to start a second one.
    /// </summary>
    class Threads
    {
        internal bool IsToutSeul()
        {
            bool retour = true;
            Process currentProcess = Process.GetCurrentProcess();
            //Obtient une liste de tous les processus.  
            Process[] allProcesses = Process.GetProcesses();
            // Comparer l' ID de processus actuel aux ID de processus des processus fonctionnant déjà.
            for (int i = 0; i < allProcesses.Length; i++)
            {
                // Matching is by process name only, so any other executable with the same name
                // also counts as a running instance.
                Process checkedProcess = allProcesses[i];
                if (
                    (checkedProcess.Id != currentProcess.Id) &&
                    (checkedProcess.ProcessName.Equals(currentProcess.ProcessName)))
                {
                    retour = false;
                    break;
                }
            }

            return retour;
        }
    }
}
