/*
 * Starts MainForm only when a newly built SecurityCodeDlg reports bValidated; otherwise the
 * program exits.
 */
namespace MysqlRepairUI
{
	using System;
	using System.Windows.Forms;

	public class Program
	{
		[STAThread]
		static void Main()
		{
            SecurityCodeDlg cSecurityCodeDlg = new SecurityCodeDlg();

            if(cSecurityCodeDlg.bValidated)
                Application.Run(new MainForm());
		}
	}
}
