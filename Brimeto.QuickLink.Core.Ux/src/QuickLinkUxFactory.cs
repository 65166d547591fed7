/*
 * Ninject module, tagged with CreationFactoryUxModule, that binds IExceptionHandlerUx to one
 * shared QuickLinkExceptionHandlerUx unless a binding already exists, then loads the common UI
 * bindings.
 */
using Ninject.Modules;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using static DorsaVo.Common.Services.CreationFactory;
using DorsaVo.Common.Services.Ux;

namespace Brimeto.QuickLink.Core.Ux
{
    [CreationFactoryUxModule]
    public class QuickLinkUxFactory : CommonUxFactory
    {
        public QuickLinkUxFactory()
        {
        }

        public override void Load()
        {
            if (!Factory.IsInterfaceBound<IExceptionHandlerUx>())
            {
                // singleton for error handling all
                Bind<IExceptionHandlerUx>().To<QuickLinkExceptionHandlerUx>().InSingletonScope();
            }

            base.Load();
        }
    }
}
