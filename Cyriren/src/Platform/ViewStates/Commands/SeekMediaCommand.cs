/*
 * Builds a Seek view-state command for a component and carries the offset as seconds.
 */
using Cyriren.Presentation.Platform.ViewStates.Commands;

using System;

namespace Cyriren.Platform.ViewStates.Commands
{
    internal class SeekMediaCommand : BaseComponentCommand
    {
        public SeekMediaCommand(ViewId viewId, TimeSpan offset)
        {
            ComponentId = viewId;
            // TotalSeconds keeps the fraction, so an offset of 1.5 seconds becomes a payload of
            // 1.5.
            Payload = new Payload<double>(offset.TotalSeconds);
        }

        public override ViewStateCommandType Type => ViewStateCommandType.Seek;
    }
}
