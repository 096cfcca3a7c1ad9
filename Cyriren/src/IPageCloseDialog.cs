using System.Threading.Tasks;

namespace Cyriren
{
    /// <summary>
    /// Platform hook for page-close confirmation. The bool carries the user's answer.
    /// </summary>
    internal interface IPageCloseDialog
    {
        /// <summary>
        /// Shows the native platform close confirmation.
        /// </summary>
        Task<bool> ConfirmAsync(string message);
    }
}
