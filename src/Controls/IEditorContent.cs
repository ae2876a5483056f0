namespace StenShare.Controls
{
    /// <summary>
    /// Provides generic content editor control.
    /// </summary>
    public interface IEditorContent
    {
        /// <summary>
        /// The content model this editor shows; UpdateDisplay refreshes the view after that model
        /// changes.
        /// </summary>
        Model.Content Content { get; }
        /// <summary>
        /// Issue the control to refresh its display if the underlying model data has been changed.
        /// </summary>
        void UpdateDisplay();

        /// <summary>
        /// Performs user data validation.
        /// </summary>
        bool ValidateData();

        /// <summary>
        /// Detaches from data.
        /// </summary>
        void Detach();
    }
}
