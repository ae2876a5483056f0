/*
 * Shows the original and encoded pictures of an encode project side by side, and lets the user
 * save the encoded result as PNG or go back to the home screen. The host calls Attach with an
 * EncodeProject, which fills both picture boxes. Detach clears them and drops the reference
 * without disposing the project. The ResultSaved flag is set to true only after a save succeeds,
 * and it decides whether CanQuit and the back button ask for confirmation. Going back through the
 * button disposes the project and hands control to the main form's home screen.
 */
namespace StenShare.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using StenShare.Forms;
    using StenShare.Model;

    /// <summary>
    /// Provides encoder UI after clicking Encode button in <see cref="ManagerHome"/>.
    /// </summary>
    public class ManagerEncodeS3 : UserControl, IManager
    {
        #region Fields

        /// <summary>
        /// Container
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Review Label
        /// </summary>
        private Label lblReview;

        /// <summary>
        /// Save Result picture
        /// </summary>
        private Button btnSaveAs;

        /// <summary>
        /// Cancel and back to home.
        /// </summary>
        private Button btnCancel;

        /// <summary>
        /// Orignal Picture
        /// </summary>
        private PictureBox picPicture;

        /// <summary>
        /// Source Picture Label
        /// </summary>
        private Label lblOriginal;

        /// <summary>
        /// Result Picture Label
        /// </summary>
        private Label lblResult;

        /// <summary>
        /// Result Picture Box
        /// </summary>
        private PictureBox picResult;

        /// <summary>
        /// Encode Project
        /// </summary>
        private EncodeProject Project;

        /// <summary>
        /// Whether the result picture has been saved.
        /// </summary>
        private bool ResultSaved;

        #endregion Fields

        #region Initialization

        /// <summary>
        /// Clear resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer-created components container may be null when no components were added,
            // so it is disposed only when present and when called from Dispose rather than a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes UI Component.
        /// </summary>
        private void InitializeComponent()
        {
            lblReview = new System.Windows.Forms.Label();
            btnSaveAs = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            picPicture = new System.Windows.Forms.PictureBox();
            lblOriginal = new System.Windows.Forms.Label();
            lblResult = new System.Windows.Forms.Label();
            picResult = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(picPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picResult)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReview
            // 
            lblReview.Font = new System.Drawing.Font("Cambria", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblReview.Location = new System.Drawing.Point(8, 8);
            lblReview.Margin = new System.Windows.Forms.Padding(8);
            lblReview.Name = "lblReview";
            lblReview.Size = new System.Drawing.Size(360, 24);
            lblReview.TabIndex = 0;
            lblReview.Text = "Review and save encoding result";
            lblReview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSaveAs
            // 
            btnSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnSaveAs.Image = global::StenShare.Properties.Resources.SaveAs16;
            btnSaveAs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSaveAs.Location = new System.Drawing.Point(428, 422);
            btnSaveAs.Margin = new System.Windows.Forms.Padding(4);
            btnSaveAs.Name = "btnSaveAs";
            btnSaveAs.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            btnSaveAs.Size = new System.Drawing.Size(96, 26);
            btnSaveAs.TabIndex = 3;
            btnSaveAs.Text = "Save As...";
            btnSaveAs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSaveAs.UseVisualStyleBackColor = true;
            btnSaveAs.Click += new System.EventHandler(btnSaveAs_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnCancel.Image = global::StenShare.Properties.Resources.Cancel16;
            btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancel.Location = new System.Drawing.Point(647, 466);
            btnCancel.Margin = new System.Windows.Forms.Padding(4);
            btnCancel.Name = "btnCancel";
            btnCancel.Padding = new System.Windows.Forms.Padding(4, 0, 12, 0);
            btnCancel.Size = new System.Drawing.Size(121, 26);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Back to Home";
            btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // picPicture
            // 
            picPicture.BackColor = System.Drawing.Color.White;
            picPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            picPicture.Location = new System.Drawing.Point(12, 75);
            picPicture.Name = "picPicture";
            picPicture.Size = new System.Drawing.Size(340, 340);
            picPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picPicture.TabIndex = 10;
            picPicture.TabStop = false;
            // 
            // lblOriginal
            // 
            lblOriginal.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblOriginal.Location = new System.Drawing.Point(8, 44);
            lblOriginal.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
            lblOriginal.Name = "lblOriginal";
            lblOriginal.Size = new System.Drawing.Size(304, 24);
            lblOriginal.TabIndex = 1;
            lblOriginal.Text = "Original Picture";
            lblOriginal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblResult
            // 
            lblResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblResult.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblResult.Location = new System.Drawing.Point(424, 44);
            lblResult.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
            lblResult.Name = "lblResult";
            lblResult.Size = new System.Drawing.Size(304, 24);
            lblResult.TabIndex = 2;
            lblResult.Text = "Result Picture";
            lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picResult
            // 
            picResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            picResult.BackColor = System.Drawing.Color.White;
            picResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            picResult.Location = new System.Drawing.Point(428, 75);
            picResult.Name = "picResult";
            picResult.Size = new System.Drawing.Size(340, 340);
            picResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picResult.TabIndex = 12;
            picResult.TabStop = false;
            // 
            // ManagerEncodeS3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::StenShare.Properties.Resources.Back01;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(lblResult);
            this.Controls.Add(picResult);
            this.Controls.Add(lblOriginal);
            this.Controls.Add(picPicture);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnSaveAs);
            this.Controls.Add(lblReview);
            this.DoubleBuffered = true;
            this.Name = "ManagerEncodeS3";
            this.Size = new System.Drawing.Size(780, 500);
            ((System.ComponentModel.ISupportInitialize)(picPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picResult)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the ManagerEncodeS3 class.
        /// </summary>
        public ManagerEncodeS3()
        {
            this.InitializeComponent();
        }

        #endregion Initialization

        #region Properties

        /// <summary>
        /// Gets owner main form.
        /// </summary>
        public StenShare.Forms.FormMain Owner
        {
            get
            {
                // The as cast yields null when the control is not hosted, or when its form is not
                // a FormMain.
                return this.FindForm() as StenShare.Forms.FormMain;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Attaches to control.
        /// </summary>
        /// <param name="Data">Data</param>
        public void Attach(object Data)
        {
            // The cast throws if Data is not an EncodeProject, so callers must pass the encode
            // project built in the earlier steps.
            Project = (EncodeProject)Data;

            picPicture.Image = Project.Picture;
            // Both boxes use Zoom mode, so pictures of any size are scaled to fit the 340 by 340
            // frame.
            picResult.Image = Project.Result;
        }

        /// <summary>
        /// Checks whether user can quit without responsbility.
        /// </summary>
        public bool CanQuit()
        {
            // Once a result has been saved, quitting needs no confirmation.
            if (ResultSaved)
            {
                return true;
            }

            // The default button is No, so pressing Enter keeps the application open.
            DialogResult Result = MessageBox.Show(this.FindForm(),
                "Are you sure you wish to close the application?", "Warning",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            return Result == DialogResult.Yes;
        }

        /// <summary>
        /// Detaches from control.
        /// </summary>
        public void Detach()
        {
            picPicture.Image = null;
            picResult.Image = null;
            // Only the reference is dropped here; the project is not disposed, unlike in the back
            // button handler.
            Project = null;
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Save Result Picture into user chosen location.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void btnSaveAs_Click(Object sender, EventArgs e)
        {
            using (SaveFileDialog Dialog = new SaveFileDialog())
            {
                // PNG is listed first, so it is the default filter choice.
                Dialog.Filter = "PNG Files (*.png)|*.png|All Files (*.*)|*.*";

                // Closing or cancelling the dialog leaves the flag and the project unchanged.
                if (Dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    // The flag is reset before each save so that a failed save counts as unsaved.
                    // For example, a first save succeeds and sets true, then a second save to an
                    // unwritable path throws, and the flag stays false, so leaving asks for
                    // confirmation again.
                    ResultSaved = false;
                    // The result is always written in PNG format, whatever extension the chosen
                    // file name has.
                    Project.Result.Save(Dialog.FileName, ImageFormat.Png);
                    ResultSaved = true;
                }
                catch (Exception ex)
                {
                    // Any save error is reported to the user instead of being thrown, and the user
                    // stays on this screen.
                    MessageBox.Show(this.FindForm(), ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns back to home screen.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Unsaved results ask for confirmation, and the default button is No.
            if (!ResultSaved)
            {
                DialogResult Result = MessageBox.Show(this.FindForm(),
                    "Are you sure you wish to cancel\r\nand return to home screen?", "Warning",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                if (Result != DialogResult.Yes)
                {
                    return;
                }
            }

            // The picture boxes are cleared before the project is disposed, so they no longer
            // point at the project's bitmaps when its resources are released.
            picPicture.Image = null;
            picResult.Image = null;
            Project.Dispose();
            Project = null;

            // Owner must be a FormMain here, or this call fails with a null reference.
            Owner.ShowManagerHome();
        }

        #endregion Events
    }
}
