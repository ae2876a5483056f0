namespace StenShare.Controls
{
    using System.Text;
    using System.Windows.Forms;
    using StenShare.Model;

    /// <summary>
    /// Edits a text content, kept in Data as UTF-8.
    /// </summary>
    public class EditorText : UserControl, IEditorContent
    {
        #region Fields

        /// <summary>
        /// Text Box
        /// </summary>
        private TextBox txtText;

        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes UI Component.
        /// </summary>
        private void InitializeComponent()
        {
            txtText = new TextBox();
            this.SuspendLayout();
            // 
            // txtText
            // 
            txtText.Dock = DockStyle.Fill;
            txtText.Multiline = true;
            txtText.Name = "txtText";
            txtText.ScrollBars = ScrollBars.Vertical;
            txtText.TabIndex = 0;
            // 
            // EditorText
            // 
            this.Controls.Add(txtText);
            this.Name = "EditorText";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the EditorText class.
        /// </summary>
        /// <param name="Content">Content to edit</param>
        public EditorText(Content Content)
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
        /// Shows the content's text.
        /// </summary>
        public void UpdateDisplay()
        {
            txtText.Text = Content.Data == null ? string.Empty : Encoding.UTF8.GetString(Content.Data);
        }

        /// <summary>
        /// Refuses an empty text, else stores the text into the content.
        /// </summary>
        public bool ValidateData()
        {
            if (txtText.Text.Length == 0)
            {
                MessageBox.Show(this.FindForm(), "Please type the text to hide.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            Content.Data = Encoding.UTF8.GetBytes(txtText.Text);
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
    }
}
