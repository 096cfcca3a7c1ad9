/*
 * Choice of how filtering runs: default, local, remote or disabled.
 */
namespace Cyriren.Presentation.Elements
{
    public enum FilterBehaviour
    {
        Default,
        Local,
        Remote,
        Disabled,
    }
}
