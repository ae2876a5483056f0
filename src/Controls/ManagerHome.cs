namespace StenShare.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using StenShare.Forms;
    using StenShare.Model;

    /// <summary>
    /// Provides home screen: choose and edit the content, then encode or decode a picture.
    /// </summary>
    public class ManagerHome : UserControl, IManager
    {
        #region Fields

        /// <summary>
        /// Choose text content
        /// </summary>
        private RadioButton rdoText;

        /// <summary>
        /// Choose file content
        /// </summary>
        private RadioButton rdoFile;

        /// <summary>
        /// Panel holding the editor
        /// </summary>
        private Panel pnlEditor;

        /// <summary>
        /// Protect with a password
        /// </summary>
        private CheckBox chkPassword;

        /// <summary>
        /// Encode Button
        /// </summary>
        private Button btnEncode;

        /// <summary>
        /// Decode Button
        /// </summary>
        private Button btnDecode;

        /// <summary>
        /// Editor shown in the panel
        /// </summary>
        private IEditorContent Editor;

        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes UI Component.
        /// </summary>
        private void InitializeComponent()
        {
            rdoText = new RadioButton();
            rdoFile = new RadioButton();
            pnlEditor = new Panel();
            chkPassword = new CheckBox();
            btnEncode = new Button();
            btnDecode = new Button();
            this.SuspendLayout();
            // 
            // rdoText
            // 
            rdoText.Location = new Point(12, 12);
            rdoText.Name = "rdoText";
            rdoText.Size = new Size(80, 24);
            rdoText.TabIndex = 0;
            rdoText.Text = "Text";
            rdoText.CheckedChanged += new EventHandler(rdoContent_CheckedChanged);
            // 
            // rdoFile
            // 
            rdoFile.Location = new Point(100, 12);
            rdoFile.Name = "rdoFile";
            rdoFile.Size = new Size(80, 24);
            rdoFile.TabIndex = 1;
            rdoFile.Text = "File";
            rdoFile.CheckedChanged += new EventHandler(rdoContent_CheckedChanged);
            // 
            // pnlEditor
            // 
            pnlEditor.Location = new Point(12, 44);
            pnlEditor.Name = "pnlEditor";
            pnlEditor.Size = new Size(756, 400);
            pnlEditor.TabIndex = 2;
            // 
            // chkPassword
            // 
            chkPassword.Location = new Point(12, 462);
            chkPassword.Name = "chkPassword";
            chkPassword.Size = new Size(200, 24);
            chkPassword.TabIndex = 3;
            chkPassword.Text = "Protect with a password";
            // 
            // btnEncode
            // 
            btnEncode.Location = new Point(568, 460);
            btnEncode.Name = "btnEncode";
            btnEncode.Size = new Size(96, 26);
            btnEncode.TabIndex = 4;
            btnEncode.Text = "Encode...";
            btnEncode.Click += new EventHandler(btnEncode_Click);
            // 
            // btnDecode
            // 
            btnDecode.Location = new Point(672, 460);
            btnDecode.Name = "btnDecode";
            btnDecode.Size = new Size(96, 26);
            btnDecode.TabIndex = 5;
            btnDecode.Text = "Decode...";
            btnDecode.Click += new EventHandler(btnDecode_Click);
            // 
            // ManagerHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(rdoText);
            this.Controls.Add(rdoFile);
            this.Controls.Add(pnlEditor);
            this.Controls.Add(chkPassword);
            this.Controls.Add(btnEncode);
            this.Controls.Add(btnDecode);
            this.Name = "ManagerHome";
            this.Size = new Size(780, 500);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the ManagerHome class.
        /// </summary>
        public ManagerHome()
        {
            this.InitializeComponent();
            rdoText.Checked = true;
        }

        #endregion Initialization

        #region Methods

        /// <summary>
        /// Attaches to data; the home screen has none.
        /// </summary>
        /// <param name="Data">Data</param>
        public void Attach(object Data)
        {
        }

        /// <summary>
        /// Detaches from data.
        /// </summary>
        public void Detach()
        {
            Editor.Detach();
        }

        /// <summary>
        /// Checks whether user can quit without responsbility.
        /// </summary>
        public bool CanQuit()
        {
            return true;
        }

        /// <summary>
        /// Shows the editor of a content type in the panel.
        /// </summary>
        /// <param name="Type">Content Type</param>
        /// <param name="Content">Content to edit</param>
        private void ShowEditor(ContentType Type, Content Content)
        {
            Control View = Type == ContentType.Text ? (Control)new EditorText(Content) : new EditorBinary(Content);
            View.Dock = DockStyle.Fill;
            pnlEditor.Controls.Clear();
            pnlEditor.Controls.Add(View);
            Editor = (IEditorContent)View;
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Swaps the editor with a fresh content.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void rdoContent_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                this.ShowEditor(rdoText.Checked ? ContentType.Text : ContentType.Binary, new Content());
            }
        }

        /// <summary>
        /// Hides the content in a user chosen picture and shows the result for review.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void btnEncode_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dialog = new OpenFileDialog();

            if (!Editor.ValidateData() || Dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
            {
                return;
            }

            EncodeProject Project = new EncodeProject();
            Project.PictureName = Dialog.FileName;
            Project.Picture = new Bitmap(Dialog.FileName);
            Project.ContentType = rdoText.Checked ? ContentType.Text : ContentType.Binary;
            Project.Content = Editor.Content;
            Project.PasswordProtect = chkPassword.Checked;

            if (Project.PasswordProtect)
            {
                Project.Password = FormPassword.AskPassword(this.FindForm());
            }

            string Message = Project.PasswordProtect && Project.Password == null ? "Aborted by user" : Project.Encode();

            if (Message != null)
            {
                MessageBox.Show(this.FindForm(), Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Project.Dispose();
                return;
            }

            ((FormMain)this.FindForm()).ShowManager(new ManagerEncodeS3(), Project);
        }

        /// <summary>
        /// Reads the content hidden in a user chosen picture into the editor of its type.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void btnDecode_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dialog = new OpenFileDialog();

            if (Dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
            {
                return;
            }

            using (DecodeProject Project = new DecodeProject())
            {
                Project.PictureName = Dialog.FileName;
                Project.Picture = new Bitmap(Dialog.FileName);
                string Message = Project.Decode(this.FindForm());

                if (Message != null)
                {
                    MessageBox.Show(this.FindForm(), Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                (Project.ContentType == ContentType.Text ? rdoText : rdoFile).Checked = true;
                this.ShowEditor(Project.ContentType, Project.Result);
                Project.Result = null;
            }
        }

        #endregion Events
    }
}
