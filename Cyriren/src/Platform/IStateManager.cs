/*
 * Contract for view state kept as integer-keyed values, set up with an update delegate, readable
 * whole and fed by events.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform;

internal interface IStateManager
{
    void Initialize(Func<Dictionary<Int32, Object?>, Task> updateStateDelegate);
    
    Dictionary<Int32, Object?> GetFullState();
    
    void HandleEvent(ViewStateEvent @event);
}
