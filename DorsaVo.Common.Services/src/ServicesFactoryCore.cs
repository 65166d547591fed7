/*
 * Binds localization, configuration store, state, current user and the debug-testing manager to
 * default classes, each as one shared singleton, but only where the factory's kernel has no
 * binding for that interface yet, so a binding loaded earlier is kept.
 */
using Ninject.Modules;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public class ServicesFactoryCore : NinjectModule
	{
		#region ServicesFactoryCore.cs implementation

		public ServicesFactoryCore()
		{
		}

		/// <summary>
		/// Load interface to actual class type binding.
		/// </summary>
		public override void Load()
		{
			// IsInterfaceBound only counts existing kernel bindings and never triggers module
			// loading itself.
			if (!CreationFactory.Factory.IsInterfaceBound<ILocalization>())
			{
				Bind<ILocalization>().To<LocalizationResource>().InSingletonScope();
			}

			if (!CreationFactory.Factory.IsInterfaceBound<IConfigurationStore>())
			{
				Bind<IConfigurationStore>().To<ConfigurationStore>().InSingletonScope();
			}

			if (!CreationFactory.Factory.IsInterfaceBound<IState>())
			{
				Bind<IState>().To<State>().InSingletonScope();
			}

			if (!CreationFactory.Factory.IsInterfaceBound<ICurrentUser>())
			{
				Bind<ICurrentUser>().To<CurrentUser>().InSingletonScope();
			}

			if (!CreationFactory.Factory.IsInterfaceBound<IDebugTestingManager>())
			{
				Bind<IDebugTestingManager>().To<DebugTestingManager>().InSingletonScope();
			}
		}

		#endregion
	}
}
