/*
 * Contract for finding views by id, binding views to elements under an optional parent, unbinding
 * them and announcing removals.
 */
#nullable enable

using System;
using System.Collections.Generic;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform;

internal interface IViewManager
{
    View? GetViewById(ViewId viewId);
    IEnumerable<View> GetAllViews();
    void Bind(View view, Element element, View? parentView);
    void UnbindView(View view);

    event Action<ViewId> ViewRemoved;
}
