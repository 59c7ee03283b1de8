/*
 * Looks for a running process by name and starts external programs, logging each command line
 * through Journal.
 */
using System;
using System.Diagnostics;


namespace Belnotix.Chrono.Versioning
{
	public class Processus
	{
		protected internal bool isApplicationDejaLancee(string ProcessName)
		{
			foreach (Process prs in Process.GetProcesses())
			{
				// The match ignores case and compares against the process name, which has no .exe
				// extension.
				if (prs.ProcessName.ToUpper().Equals(ProcessName.ToUpper()))
				{
					return true;
				}
			}
			return false;
		}

		protected internal void Executer(string commande, string[] arguments)
		{
			try
			{
				// Each argument is wrapped in quotes in the caller's own array unless it already
				// starts with one, so EXE becomes "EXE".
				for (int i = 0; i < arguments.Length; i++)
				{
					if (!arguments[i].StartsWith("\""))
					{
						arguments[i] = "\"" + arguments[i] + "\"";
					}
				}
				Process proc = new Process();
				proc.EnableRaisingEvents=false; 
				proc.StartInfo.FileName = commande;
				proc.StartInfo.Arguments = string.Join(" ", arguments);
				Journal.Write(string.Format("Executer : {0} {1}",commande,proc.StartInfo.Arguments));
				// The process is started without waiting for it; start failures are logged, not
				// thrown.
				proc.Start();
			}
			catch (Exception e)
			{
				Journal.WriteError(e.Message);
			}
		}
	}
}
