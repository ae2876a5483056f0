/*
 * Shows a modal password prompt whose OK and Cancel buttons set the dialog result directly, so
 * AskPassword returns the typed text only on OK and null otherwise, which ManagerHome treats as an
 * abort.
 */
namespace StenShare.Forms
{
    using System.Windows.Forms;

    /// <summary>
    /// Asks the user for a password.
    /// </summary>
    public class FormPassword : Form
    {
        #region Fields

        /// <summary>
        /// Password Text Box
        /// </summary>
        private TextBox txtPassword;

        /// <summary>
        /// OK Button
        /// </summary>
        private Button btnOK;

        /// <summary>
        /// Cancel Button
        /// </summary>
        private Button btnCancel;

        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes UI Component.
        /// </summary>
        private void InitializeComponent()
        {
            txtPassword = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            this.SuspendLayout();
            // 
            // txtPassword
            // 
            txtPassword.Location = new System.Drawing.Point(12, 12);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new System.Drawing.Size(256, 20);
            txtPassword.TabIndex = 0;
            txtPassword.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(112, 44);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 26);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(193, 44);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 26);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // FormPassword
            // 
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 82);
            this.Controls.Add(txtPassword);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Initializes a new instance of the FormPassword class.
        /// </summary>
        public FormPassword()
        {
            // Creates txtPassword, which AskPassword reads after the dialog closes.
            this.InitializeComponent();
        }

        #endregion Initialization

        #region Methods

        /// <summary>
        /// Asks the user for a password.
        /// </summary>
        /// <param name="Owner">Owner Window</param>
        /// <returns>The password on OK, null on Cancel</returns>
        public static string AskPassword(IWin32Window Owner)
        {
            // A modal form is hidden, not disposed, when it closes, so the using block frees it
            // only after the text is read.
            using (FormPassword Dialog = new FormPassword())
            {
                // Enter and Escape act as OK and Cancel; OK with an empty box returns an empty
                // string, not null.
                return Dialog.ShowDialog(Owner) == DialogResult.OK ? Dialog.txtPassword.Text : null;
            }
        }

        #endregion Methods
    }
}
