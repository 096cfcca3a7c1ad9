/*
 * A group level whose grouping runs synchronously: it applies GetLevelItemsDelegate to the objects
 * and wraps the result in a completed task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{
	internal sealed class InternalGroupLevel : GroupLevel
	{
		public InternalGroupLevel()
		{
		}

		internal override Task<IEnumerable<object>> GroupCore(IEnumerable<object> objects)
		{
			return Task.FromResult((IEnumerable<object>)this.GetLevelItemsDelegate(objects));
		}
	}
}
