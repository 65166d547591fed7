// Stands in for the missing CommonUxFactory: the Ninject module that binds the common UX services (button images, super tips, help, settings).
using Ninject.Modules;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using static DorsaVo.Common.Services.CreationFactory;

namespace DorsaVo.Common.Services.Ux
{
    /// <summary>
    /// Base module of the product UX factories. Each binding is made only when nothing is bound
    /// yet, so a binding made by a module loaded earlier wins.
    /// </summary>
    public class CommonUxFactory : NinjectModule
    {
        public CommonUxFactory()
        {
        }

        public override void Load()
        {
            if (!Factory.IsInterfaceBound<IButtonImages>())
            {
                // one shared image store, so images added once are found everywhere
                Bind<IButtonImages>().To<ButtonImagesResource>().InSingletonScope();
            }

            if (!Factory.IsInterfaceBound<ISuperTip>())
            {
                Bind<ISuperTip>().To<SuperTip>().InSingletonScope();
            }

            if (!Factory.IsInterfaceBound<IHelp>())
            {
                // the help file name is set once at start-up, so every caller shares it
                Bind<IHelp>().To<HtmlHelp>().InSingletonScope();
            }

            if (!Factory.IsInterfaceBound<ISettingManager>())
            {
                Bind<ISettingManager>().To<SettingManager>().InSingletonScope();
            }
        }
    }
}
