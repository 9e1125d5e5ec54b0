/*
 * Collects MySQL connection settings and table maintenance options in a Windows form and hands
 * them to RWData. Each button click builds a fresh RWData from the host, user and password boxes,
 * so nothing carries over between clicks except the controls themselves. Get databases fills the
 * database list; Run passes the database, action, depth and flag choices and lets
 * ExecuteMysqlCheck write its report into tbInfo.
 */
namespace MysqlRepairUI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class MainForm : System.Windows.Forms.Form
	{
		private Label lblHost;
		private TextBox tbHost;
		private Label lblUser;
		private TextBox tbUser;
		private Label lblPassword;
		private TextBox tbPassword;
		private Label lblDatabase;
		private ComboBox cbDatabases;
		private Button btnGetDatabases;
		private CheckBox chkAllDBs;
		private GroupBox gbAction;
		private RadioButton rbRepair;
		private RadioButton rbCheck;
		private RadioButton rbOptimize;
		private RadioButton rbAnalyze;
		private GroupBox gbDepth;
		private RadioButton rbExtended;
		private RadioButton rbMedium;
		private RadioButton rbQuick;
		private RadioButton rbFast;
		private CheckBox chkFromFrm;
		private CheckBox chkForce;
		private CheckBox chkAutoRepair;
		private Button btnExecute;
		private TextBox tbInfo;

		public MainForm()
		{
			InitializeComponent();
            // Must follow InitializeComponent, which creates cbDatabases.
            cbDatabases.Text = new RWData().GetDefaultDBName();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblHost = new Label();
            this.tbHost = new TextBox();
            this.lblUser = new Label();
            this.tbUser = new TextBox();
            this.lblPassword = new Label();
            this.tbPassword = new TextBox();
            this.lblDatabase = new Label();
            this.cbDatabases = new ComboBox();
            this.btnGetDatabases = new Button();
            this.chkAllDBs = new CheckBox();
            this.gbAction = new GroupBox();
            this.rbRepair = new RadioButton();
            this.rbCheck = new RadioButton();
            this.rbOptimize = new RadioButton();
            this.rbAnalyze = new RadioButton();
            this.gbDepth = new GroupBox();
            this.rbExtended = new RadioButton();
            this.rbMedium = new RadioButton();
            this.rbQuick = new RadioButton();
            this.rbFast = new RadioButton();
            this.chkFromFrm = new CheckBox();
            this.chkForce = new CheckBox();
            this.chkAutoRepair = new CheckBox();
            this.btnExecute = new Button();
            this.tbInfo = new TextBox();
            this.SuspendLayout();
            this.lblHost.Location = new Point(8, 12);
            this.lblHost.Size = new Size(70, 20);
            this.lblHost.Text = "Host:";
            this.tbHost.Location = new Point(80, 12);
            this.tbHost.Size = new Size(150, 20);
            this.lblUser.Location = new Point(8, 40);
            this.lblUser.Size = new Size(70, 20);
            this.lblUser.Text = "User:";
            this.tbUser.Location = new Point(80, 40);
            this.tbUser.Size = new Size(150, 20);
            this.lblPassword.Location = new Point(8, 68);
            this.lblPassword.Size = new Size(70, 20);
            this.lblPassword.Text = "Password:";
            this.tbPassword.Location = new Point(80, 68);
            this.tbPassword.Size = new Size(150, 20);
            this.tbPassword.PasswordChar = '*';
            this.lblDatabase.Location = new Point(8, 96);
            this.lblDatabase.Size = new Size(70, 20);
            this.lblDatabase.Text = "Database:";
            this.cbDatabases.Location = new Point(80, 96);
            this.cbDatabases.Size = new Size(150, 21);
            this.btnGetDatabases.Location = new Point(240, 96);
            this.btnGetDatabases.Size = new Size(100, 23);
            this.btnGetDatabases.Text = "Get databases";
            this.btnGetDatabases.Click += new EventHandler(this.btnGetDatabases_Click);
            this.chkAllDBs.Location = new Point(80, 124);
            this.chkAllDBs.Size = new Size(150, 20);
            this.chkAllDBs.Text = "All databases";
            this.gbAction.Location = new Point(8, 152);
            this.gbAction.Size = new Size(160, 120);
            this.gbAction.Text = "Action";
            this.gbAction.Controls.AddRange(new Control[] {this.rbRepair, this.rbCheck, this.rbOptimize, this.rbAnalyze});
            this.rbRepair.Location = new Point(8, 20);
            this.rbRepair.Size = new Size(140, 20);
            this.rbRepair.Text = "Repair";
            this.rbCheck.Location = new Point(8, 44);
            this.rbCheck.Size = new Size(140, 20);
            this.rbCheck.Text = "Check";
            this.rbOptimize.Location = new Point(8, 68);
            this.rbOptimize.Size = new Size(140, 20);
            this.rbOptimize.Text = "Optimize";
            this.rbAnalyze.Location = new Point(8, 92);
            this.rbAnalyze.Size = new Size(140, 20);
            this.rbAnalyze.Text = "Analyze";
            this.gbDepth.Location = new Point(180, 152);
            this.gbDepth.Size = new Size(160, 120);
            this.gbDepth.Text = "Depth";
            this.gbDepth.Controls.AddRange(new Control[] {this.rbExtended, this.rbMedium, this.rbQuick, this.rbFast});
            this.rbExtended.Location = new Point(8, 20);
            this.rbExtended.Size = new Size(140, 20);
            this.rbExtended.Text = "Extended";
            this.rbMedium.Location = new Point(8, 44);
            this.rbMedium.Size = new Size(140, 20);
            this.rbMedium.Text = "Medium";
            this.rbQuick.Location = new Point(8, 68);
            this.rbQuick.Size = new Size(140, 20);
            this.rbQuick.Text = "Quick";
            this.rbFast.Location = new Point(8, 92);
            this.rbFast.Size = new Size(140, 20);
            this.rbFast.Text = "Fast";
            this.chkFromFrm.Location = new Point(8, 280);
            this.chkFromFrm.Size = new Size(100, 20);
            this.chkFromFrm.Text = "Use .frm";
            this.chkForce.Location = new Point(120, 280);
            this.chkForce.Size = new Size(100, 20);
            this.chkForce.Text = "Force";
            this.chkAutoRepair.Location = new Point(232, 280);
            this.chkAutoRepair.Size = new Size(108, 20);
            this.chkAutoRepair.Text = "Auto repair";
            this.btnExecute.Location = new Point(265, 308);
            this.btnExecute.Size = new Size(75, 23);
            this.btnExecute.Text = "Run";
            this.btnExecute.Click += new EventHandler(this.btnExecute_Click);
            this.tbInfo.Location = new Point(8, 340);
            this.tbInfo.Size = new Size(332, 200);
            this.tbInfo.Multiline = true;
            this.tbInfo.ReadOnly = true;
            this.tbInfo.ScrollBars = ScrollBars.Vertical;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(350, 550);
            this.Controls.AddRange(new Control[] {this.lblHost, this.tbHost, this.lblUser, this.tbUser, this.lblPassword, this.tbPassword, this.lblDatabase, this.cbDatabases, this.btnGetDatabases, this.chkAllDBs, this.gbAction, this.gbDepth, this.chkFromFrm, this.chkForce, this.chkAutoRepair, this.btnExecute, this.tbInfo});
            this.Text = "MysqlRepairUI";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// The boxes are read at call time, so edits to them apply to the next click.
        /// </summary>
        private RWData NewRWData()
        {
            RWData cRWData = new RWData();

            cRWData.SetHostName(tbHost.Text);
            cRWData.SetUserName(tbUser.Text);
            cRWData.SetPassword(tbPassword.Text);

            return cRWData;
        }

		private void btnGetDatabases_Click(object sender, System.EventArgs e)
		{
            // Cleared first so that repeated clicks don't duplicate entries.
            cbDatabases.Items.Clear();
            cbDatabases.Items.AddRange(NewRWData().GetDatabases());
		}

		private void btnExecute_Click(object sender, System.EventArgs e)
		{
            RWData cRWData = NewRWData();

            cRWData.SetDBOption(cbDatabases.Text, chkAllDBs.Checked);
            // No radio button is set checked at start, so until the user picks one, all four
            // values passed here and in SetDepth can be false.
            cRWData.SetActionType(rbRepair.Checked, rbCheck.Checked, rbOptimize.Checked, rbAnalyze.Checked);
            cRWData.SetDepth(rbExtended.Checked, rbMedium.Checked, rbQuick.Checked, rbFast.Checked);
            cRWData.SetFromFrm(chkFromFrm.Checked);
            cRWData.SetForce(chkForce.Checked);
            cRWData.SetAutoRepair(chkAutoRepair.Checked);
            cRWData.ExecuteMysqlCheck(tbInfo);
		}
	}
}
