namespace StenShare.Forms
{
    using System.Windows.Forms;
    using StenShare.Controls;

    /// <summary>
    /// Main window, showing one manager control at a time.
    /// </summary>
    public class FormMain : Form
    {
        #region Fields

        /// <summary>
        /// Manager control shown now.
        /// </summary>
        private IManager Manager;

        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes UI Component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 500);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Hide a text or a file in a picture";
            this.FormClosing += new FormClosingEventHandler(FormMain_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the FormMain class.
        /// </summary>
        public FormMain()
        {
            this.InitializeComponent();
            this.ShowManagerHome();
        }

        #endregion Initialization

        #region Methods

        /// <summary>
        /// Detaches the current manager and shows another one attached to its data.
        /// </summary>
        /// <param name="Manager">Manager control to show</param>
        /// <param name="Data">Data</param>
        public void ShowManager(IManager Manager, object Data)
        {
            if (this.Manager != null)
            {
                this.Manager.Detach();
                this.Controls.Remove((Control)this.Manager);
            }

            this.Manager = Manager;
            this.Controls.Add((Control)Manager);
            Manager.Attach(Data);
        }

        /// <summary>
        /// Shows the home screen.
        /// </summary>
        public void ShowManagerHome()
        {
            this.ShowManager(new ManagerHome(), null);
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Keeps the window open when the current manager can't quit.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !this.Manager.CanQuit();
        }

        #endregion Events
    }
}
