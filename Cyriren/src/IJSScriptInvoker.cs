using System.Threading.Tasks;

namespace Cyriren
{
    /// <summary>
    /// Runs script on the client. T is the type the script result is read as.
    /// </summary>
    public interface IJSScriptInvoker
    {
        /// <summary>
        /// Invokes script and returns result
        /// </summary>
        Task<T> InvokeAsync<T>(string script, params object[] args);

        /// <summary>
        /// Invokes script without returning a result
        /// </summary>
        Task InvokeVoidAsync(string script, params object[] args);
    }
}
