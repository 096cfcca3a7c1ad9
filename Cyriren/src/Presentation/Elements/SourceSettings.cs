/*
 * Base for data source settings that tell the source when paging is off and when a change needs a
 * new remote request.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class SourceSettings : BaseNotifyPropertyChanged
	{
		internal abstract bool RemotePagingDisabled { get; }
		internal abstract bool NeedRemoteRequest(DataRequest last, DataRequest current);

		internal DataSource DataSource { get; }

		internal SourceSettings(DataSource dataSource)
		{
			DataSource = dataSource;
		}

		internal virtual bool LocalPagingDisabled => true;
	}
}
