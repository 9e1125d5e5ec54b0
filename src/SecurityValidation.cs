namespace MysqlRepairUI
{
	using System.Security.Cryptography;
    using System.ComponentModel;

	public class SecurityValidation : System.ComponentModel.Component
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        // the issued code's hash is not part of this source, so every code is refused
        private const string sIssuedCodeHash = "";

		public SecurityValidation(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public SecurityValidation()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Compares the SHA-256 of the UTF-8 text as uppercase hex with no dashes. For example,
        /// bytes 0A FF become "0AFF", so the stored hash must be 64 uppercase hex characters.
        /// </summary>
        public bool ValidateCode(string sCode)
        {
            byte[] arrbHash = new SHA256Managed().ComputeHash(System.Text.Encoding.UTF8.GetBytes(sCode));
            return System.BitConverter.ToString(arrbHash).Replace("-", "") == sIssuedCodeHash;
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
	}
}
