/*
 * Runs MySQL command-line clients as child processes and hands back their redirected standard
 * output. CheckServer pings the server. KillMysqlProcess first asks for the ids of every
 * connection but its own, then runs mysqladmin to list the processes and kill those ids.
 */
namespace MysqlRepairUI
{
    using System.Diagnostics;
    using System.IO;

	public class ProcessManager
	{
        public StreamReader ExecuteProcess(string sProcessName, string sArguments, bool bShowWindow)
        {
            Process cProcess = new Process();

            cProcess.StartInfo.FileName = sProcessName;
            cProcess.StartInfo.Arguments = sArguments;
            cProcess.StartInfo.UseShellExecute = false;
            cProcess.StartInfo.CreateNoWindow = !bShowWindow;
            cProcess.StartInfo.RedirectStandardOutput = true;
            cProcess.Start();

            return cProcess.StandardOutput;
        }

        public bool CheckServer(string sHost, string sUser, string sPassword)
        {
            // The host, user and password strings are appended with no separator, so each must
            // bring its own leading space.
            StreamReader stOutput = ExecuteProcess("mysqladmin", sHost + sUser + sPassword + " ping", false);
            string sOutput = stOutput.ReadToEnd();

            stOutput.Close();

            return sOutput.IndexOf("is alive") >= 0;
        }

        public StreamReader KillMysqlProcess(string sHost, string sUser, string sPassword)
        {
            string sArguments = sHost + sUser + sPassword;
            // ids of the other connections, which could hold the tables
            StreamReader stOutputIds = ExecuteProcess("mysql", sArguments + " -N -e\"select group_concat(id) from information_schema.processlist where id <> connection_id()\"", false);
            string sIds = stOutputIds.ReadLine();

            stOutputIds.Close();

            sArguments += " processlist";
            // The line reads NULL when group_concat finds no other connection. For ids 5,7 the
            // arguments end in " processlist kill 5,7".
            if(sIds != null && sIds != "NULL")
                sArguments += " kill " + sIds;

            return ExecuteProcess("mysqladmin", sArguments, false);
        }
	}
}
