/*
 * Turns option choices into argument fragments for the mysql and mysqlcheck command-line clients
 * and runs those clients through ProcessManager. Each setter stores one fragment with a leading
 * space, and GetDatabases and ExecuteMysqlCheck concatenate whatever has been stored, so the
 * setters must be called first. A field that was never set is null and adds nothing when
 * concatenated. GetDefaultDBName follows two INI files: station.ini in the current directory names
 * the directory that holds windent.ini.
 */
namespace MysqlRepairUI
{
	using System;
    using System.Windows.Forms; 
    using System.Collections;
    using System.ComponentModel;
    using System.IO;

	public partial class RWData : System.ComponentModel.Component
	{
        /// <summary>
        /// Each of these fields holds a ready-to-append fragment such as " --host=db1" rather than
        /// the raw value.
        /// </summary>
        private string sHost;
        private string sUser;
        private string sPassword;
        private string sActionType;
        private string sDbOption;
        private string sDepth;
        private string sFromFrm;
        private string sForce;
        private string sAutoRepair;


        /// <summary>
        /// Created in both constructors and used for every server check and client run.
        /// </summary>
        private ProcessManager cProcessManager = null;  

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RWData(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
            cProcessManager = new ProcessManager();
		}

		public RWData()
		{
			InitializeComponent();
            cProcessManager = new ProcessManager();  
		}

        /// <summary>
        /// The getters return the stored fragment, so GetHostName after SetHostName("db1") gives "
        /// --host=db1".
        /// </summary>
        public string GetHostName()
        {
            return sHost;    
        }
        
        public string GetUserName()
        {
            return sUser;
        }
        
        public string GetPassword()
        {
            return sPassword;
        }
        
        public void SetHostName(string sHostName)
        {
            // An empty name leaves " --host=", which GetDatabases replaces with localhost.
            sHost = " --host=" + sHostName;    
        }
        
        public void SetUserName(string sUserName)
        {
            sUser = " --user=" + sUserName;     
        }

        public void SetPassword(string sPassword)
        {
            this.sPassword = " --password=" + sPassword;     
        }

        public void SetDBOption(string sDBName, bool bAllDBs)
        {
            // SetDBOption("shop", false) stores " --databases shop"; true ignores the name and
            // selects all databases.
            if(bAllDBs)
                sDbOption = " -A";   
            else    
                sDbOption = " --databases " + sDBName;   
        }

        public void SetActionType(bool bRepair, bool bCheck, bool bOptimize, bool bAnalyze)
        {
            // The first true flag wins, in the order repair, check, optimize, analyze; if all are
            // false, the earlier value stays.
            if(bRepair)
                sActionType = " -r";  
            else if(bCheck)
                sActionType = " -c";
            else if(bOptimize)
                sActionType = " -o";
            else if(bAnalyze)
                sActionType = " -a";
            
        }

        public void SetDepth(bool bExtended, bool bMedium, bool bQuick, bool bFast)
        {
            // Same first-true-wins rule as SetActionType, in the order extended, medium, quick,
            // fast.
            if(bExtended)
                sDepth = " -e";  
            else if(bMedium)
                sDepth = " -m";
            else if(bQuick)
                sDepth = " -q";
            else if(bFast)
                sDepth = " -F";
        }

        public void SetFromFrm(bool bFromFrm)
        {
            // A false argument leaves any earlier value in place.
            if(bFromFrm)
                sFromFrm = " --use-frm";
        }

        public void SetForce(bool bForce)
        {
            if(bForce)
                sForce = " -f"; 
        }

        public void SetAutoRepair(bool bAutoRepair)
        {
            if(bAutoRepair)
                sAutoRepair = " --auto-repair"; 
        }
        public string GetDefaultDBName()
        {
            string sPath;
            string sDbPrefix;
            string sCurrDir;
            
            
           
            // If station.ini or its key is missing, sPath is empty and the second lookup reads
            // "\windent.ini".
            sCurrDir = System.Environment.CurrentDirectory;
            sCurrDir += "\\station.ini";
            sPath = GetDataFromINI("STATIONINFO", "DBDirectory", "", sCurrDir);
            sPath += "\\windent.ini";
            // get DBName
            sDbPrefix = GetDataFromINI("DATABASE MANAGER", "DbPrefix", "", sPath);

            return sDbPrefix;
        }

        private string GetDataFromINI(string sSection, string sKey, string sDefault, string sFileName)
        {
            // Set by each header line, so a key is matched only inside the most recent section
            // header.
            bool bInSection = false;
            string sLine;
            int iEqual;

            if(!File.Exists(sFileName))
                return sDefault;

            foreach(string sFileLine in File.ReadAllLines(sFileName))
            {
                sLine = sFileLine.Trim();
                iEqual = sLine.IndexOf('=');
                // Section and key names compare case-insensitively. For example, "[StationInfo]"
                // followed by "DBDirectory = D:\db" returns "D:\db".
                if(sLine.StartsWith("["))
                    bInSection = 0 == string.Compare(sLine.Trim('[', ']').Trim(), sSection, true);
                else if(bInSection && iEqual > 0 && 0 == string.Compare(sLine.Substring(0, iEqual).Trim(), sKey, true))
                    return sLine.Substring(iEqual + 1).Trim();
            }

            return sDefault;
        }

        public string[] GetDatabases()
        {
            string sArguments = null;
            StreamReader stOutputFromProcess;
            string sLine;
            string[] arrsDatabases = null;
            ArrayList arrlstLines = new ArrayList();
            int i;
            
            

            
            // The host fragment is read here, before the localhost substitution below.
            sArguments = sArguments + sHost + sUser + sPassword + " -e\"show databases\"";
            
            
            // This writes sHost itself, so the server check and later BuildArguments calls use
            // localhost.
            if( sHost == " --host=")
                sHost = " --host=localhost";   
            
            
            // A credential that was set to an empty value shows a message and yields an empty
            // array without starting any process.
            if((0 == sHost.Length) || (" --user=" == sUser) ||(" --password=" == sPassword)  ) 
            {
                MessageBox.Show("Cannot connect to host: " + sHost + " Please check your credentials" , "Error!", MessageBoxButtons.OK);
                return new string[0];
            }
                        
            // check if we can connect to database server            
            if(false == cProcessManager.CheckServer(sHost,sUser,sPassword))
            {
                MessageBox.Show("Server " + sHost + " is dead!" , "Error!", MessageBoxButtons.OK);
                return new string[0];
            }
            
            
            stOutputFromProcess = cProcessManager.ExecuteProcess("mysql", sArguments, false);
          

            // The first line is not added to the result. If it is empty, the message is shown, but
            // reading continues.
            sLine = stOutputFromProcess.ReadLine();
            if(sLine == "")
            {
                MessageBox.Show("Cannot connect to host: " + sHost + " Please check your credentials" , "Error!", MessageBoxButtons.OK);
            }
            sLine = stOutputFromProcess.ReadLine();
            while(sLine != null)
            {
                // Empty lines are dropped, so the array holds only the names that were printed.
                if(sLine != "")   
                    arrlstLines.Add(sLine);
                
                sLine = stOutputFromProcess.ReadLine();
            }
            stOutputFromProcess.Close();
                    
            
          

            // Copies the untyped ArrayList into a string array, keeping the output order.
            arrsDatabases = new string[arrlstLines.Count];
            for (i = 0; i < arrsDatabases.Length; i++)
			{
				arrsDatabases[i] = (string)arrlstLines[i];
			}

            return arrsDatabases;
        }
        /// <summary>
        /// Clears the box and, if the server answers, streams the output of KillMysqlProcess and
        /// then of mysqlcheck into it line by line. A dead server gives only a notice. The return
        /// value is always empty.
        /// </summary>
        public string ExecuteMysqlCheck(TextBox tbInfo)
        {
            string sLine = null;
            StreamReader stOutputFromProcess;
            StreamReader stOutputFromKill;

            tbInfo.ResetText();
            tbInfo.Refresh();

            if(true == cProcessManager.CheckServer(sHost,sUser,sPassword))
            {
                // kill mysql proceses
                stOutputFromKill = cProcessManager.KillMysqlProcess(sHost,sUser,sPassword);
                sLine = stOutputFromKill.ReadLine();
				
				
                while( sLine != null)
                {
                    tbInfo.AppendText(sLine + "\r\n");
                    // The loop runs on the calling thread, so this refresh is what shows each line
                    // as it arrives.
                    tbInfo.Refresh();     
                    sLine = stOutputFromKill.ReadLine();	
                }
                stOutputFromKill.Close();

                // Starts only after all of the kill output has been read and its stream closed.
                stOutputFromProcess = cProcessManager.ExecuteProcess("mysqlcheck", BuildArguments(), false) ;

                sLine = stOutputFromProcess.ReadLine();
			
                while( sLine != null)
                {
                    tbInfo.AppendText(sLine + "\r\n");
                    tbInfo.Refresh();     
                    sLine = stOutputFromProcess.ReadLine();	
                }
                stOutputFromProcess.Close();
            }
            else
            {
                tbInfo.AppendText("server is dead!");
                tbInfo.Refresh(); 
            }

            return "";
        }               
        
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

        /// <summary>
        /// Appends the fragments in a fixed order with -v last. For example, host db1, user u, all
        /// databases, repair and quick give " --host=db1 --user=u" plus the password fragment, then
        /// " -A -r -q -v".
        /// </summary>
        private string BuildArguments()
        {
            string sArguments = null;
           
            // fill arguments
            sArguments = sArguments + sHost + sUser + sPassword + sDbOption + sActionType + sDepth + sFromFrm +
                         sForce + sAutoRepair + " -v" ;
  
            return sArguments;
        }
	}
}
