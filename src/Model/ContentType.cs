namespace StenShare.Model
{
    /// <summary>
    /// Content Type
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// Text
        /// </summary>
        Text = 0,

        /// <summary>
        /// Binary
        /// </summary>
        Binary
    }
}
