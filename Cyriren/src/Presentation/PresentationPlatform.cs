/*
 * Starts an application. The presentation module, the platform's modules and the application's
 * collected modules are run, in that sequence. Once the platform view exists, binding and start
 * are dispatched to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Rendering;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation
{
    public abstract class PresentationPlatform : Cyriren.Platform.Platform
    {
        internal PresentationPlatform()
        {
        }

        internal abstract Module[] Modules { get; }

        /// <summary>
        /// Being async void, it returns to the caller at the first await, and exceptions raised
        /// after that point are not passed back to the caller.
        /// </summary>
        internal async void StartApplication(Application application)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));
            var defaultModules = Modules ?? Enumerable.Empty<Module>();
            // A null Modules is treated as empty, and PresentationModule is placed first in the
            // sequence given to Run.
            defaultModules = defaultModules.PrependItem(new PresentationModule());
            
            List<Module> collectedModules = new List<Module>();
            application.CollectModules(collectedModules);
            defaultModules = defaultModules.Concat(collectedModules);
            Run(defaultModules);

            object view = await StartApplicationView();
            // The view is bound to the application before Start is awaited, so the application
            // starts with its view already bound.
            Service<IMainThreadDispatcher>.GetInstance().BeginInvoke(async () =>
            {
                Service<IBindingManager>.GetInstance().Bind(view, application);
                await application.Start();
            });


        }

        internal abstract Task<object> StartApplicationView();
    }
}
