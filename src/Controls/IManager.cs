namespace StenShare.Controls
{
    using System.Resources;

    /// <summary>
    /// Provides generic manager control that fits the design of square picture frame in application.
    /// </summary>
    public interface IManager
    {
        /// <summary>
        /// Attaches to data.
        /// </summary>
        /// <param name="Data">Data</param>
        void Attach(object Data);

        /// <summary>
        /// Detaches from data.
        /// </summary>
        void Detach();

        /// <summary>
        /// Checks whether the control can quit without responsiblity.
        /// </summary>
        /// <returns>True if it can, False if otherwise</returns>
        bool CanQuit();
    }
}
