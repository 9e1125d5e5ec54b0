/*
 * Modal dialog that asks for a security code and checks it with SecurityValidation when OK is
 * clicked or Enter is pressed. The constructor opens the dialog itself, so it returns only after
 * the dialog closes. The caller then reads bValidated.
 */
namespace MysqlRepairUI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class SecurityCodeDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblSecurityCode;
		private System.Windows.Forms.TextBox tbSecurityCode;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnExit;

        /// <summary>
        /// Stays false unless a code passes validation; Exit sets it to false explicitly.
        /// </summary>
        public bool bValidated;
        public System.ComponentModel.Container components;
        private SecurityValidation cValidate = null;
        
      
        

		public SecurityCodeDlg()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            cValidate = new SecurityValidation();
            // Blocks until Close is called, by Exit or by a successful validation.
            ShowDialog();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		public void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityCodeDlg));
            this.lblSecurityCode = new System.Windows.Forms.Label();
            this.tbSecurityCode = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSecurityCode
            // 
            this.lblSecurityCode.Location = new System.Drawing.Point(8, 16);
            this.lblSecurityCode.Name = "lblSecurityCode";
            this.lblSecurityCode.Size = new System.Drawing.Size(122, 20);
            this.lblSecurityCode.TabIndex = 0;
            this.lblSecurityCode.Text = "Enter security code:";
            // 
            // tbSecurityCode
            // 
            this.tbSecurityCode.Location = new System.Drawing.Point(136, 16);
            this.tbSecurityCode.Name = "tbSecurityCode";
            this.tbSecurityCode.PasswordChar = '*';
            this.tbSecurityCode.Size = new System.Drawing.Size(104, 20);
            this.tbSecurityCode.TabIndex = 1;
            this.tbSecurityCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSecurityCode_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(164, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(8, 48);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // SecurityCodeDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(271, 81);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbSecurityCode);
            this.Controls.Add(this.lblSecurityCode);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SecurityCodeDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SecurityCodeDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
            isValidCode();             
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
            bValidated = false;
            Close();
		}

		private void tbSecurityCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The Enter key submits the code just as OK does.
			if(e.KeyChar == '\r')
				isValidCode();			
		}

        private void isValidCode()
        {
           
            if(true == cValidate.ValidateCode(tbSecurityCode.Text))
            {
                bValidated = true;
                Close();
            }
            else
            {
                // The dialog stays open after a failure and returns focus so the code can be typed
                // again.
                MessageBox.Show("Invalid security code" , "Error!", MessageBoxButtons.OK);
                tbSecurityCode.Focus();   
            }
        }
	}
}
