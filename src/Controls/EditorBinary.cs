namespace StenShare.Controls
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using StenShare.Model;

    /// <summary>
    /// Edits a file content: opens a file into Data and saves Data to a file.
    /// </summary>
    public class EditorBinary : UserControl, IEditorContent
    {
        #region Fields

        /// <summary>
        /// Size Label
        /// </summary>
        private Label lblSize;

        /// <summary>
        /// Open a file
        /// </summary>
        private Button btnOpen;

        /// <summary>
        /// Save the file
        /// </summary>
        private Button btnSaveAs;

        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes UI Component.
        /// </summary>
        private void InitializeComponent()
        {
            lblSize = new Label();
            btnOpen = new Button();
            btnSaveAs = new Button();
            this.SuspendLayout();
            // 
            // lblSize
            // 
            lblSize.Location = new System.Drawing.Point(8, 8);
            lblSize.Name = "lblSize";
            lblSize.Size = new System.Drawing.Size(300, 24);
            // 
            // btnOpen
            // 
            btnOpen.Location = new System.Drawing.Point(8, 40);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new System.Drawing.Size(96, 26);
            btnOpen.TabIndex = 0;
            btnOpen.Text = "Open...";
            btnOpen.Click += new EventHandler(btnOpen_Click);
            // 
            // btnSaveAs
            // 
            btnSaveAs.Location = new System.Drawing.Point(112, 40);
            btnSaveAs.Name = "btnSaveAs";
            btnSaveAs.Size = new System.Drawing.Size(96, 26);
            btnSaveAs.TabIndex = 1;
            btnSaveAs.Text = "Save As...";
            btnSaveAs.Click += new EventHandler(btnSaveAs_Click);
            // 
            // EditorBinary
            // 
            this.Controls.Add(lblSize);
            this.Controls.Add(btnOpen);
            this.Controls.Add(btnSaveAs);
            this.Name = "EditorBinary";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the EditorBinary class.
        /// </summary>
        /// <param name="Content">Content to edit</param>
        public EditorBinary(Content Content)
        {
            this.InitializeComponent();
            this.Content = Content;
            this.UpdateDisplay();
        }

        #endregion Initialization

        #region Properties

        /// <summary>
        /// Gets the content this editor shows.
        /// </summary>
        public Content Content { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the content's size.
        /// </summary>
        public void UpdateDisplay()
        {
            lblSize.Text = Content.Data == null ? "No file opened" : "File of " + Content.Data.Length + " bytes";
            btnSaveAs.Enabled = Content.Data != null;
        }

        /// <summary>
        /// Refuses when no file is opened.
        /// </summary>
        public bool ValidateData()
        {
            if (Content.Data == null)
            {
                MessageBox.Show(this.FindForm(), "Please open the file to hide.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Detaches from data.
        /// </summary>
        public void Detach()
        {
            Content = null;
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Reads a user chosen file into the content.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dialog = new OpenFileDialog();

            if (Dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
            {
                return;
            }

            try
            {
                Content.Data = File.ReadAllBytes(Dialog.FileName);
                this.UpdateDisplay();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the content into a user chosen file.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog Dialog = new SaveFileDialog();

            if (Dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
            {
                return;
            }

            try
            {
                File.WriteAllBytes(Dialog.FileName, Content.Data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Events
    }
}
