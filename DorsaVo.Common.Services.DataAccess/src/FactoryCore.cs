/*
 * Registers EnterpriseLibraryLogger as the single shared ILogger only when no ILogger is bound
 * yet, then runs the base bindings.
 */
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services {
	public class FactoryCore : ServicesFactoryCore
	{
		public override void Load()
		{
			if (!(CreationFactory.Factory.IsInterfaceBound<ILogger>()))
			{
				Bind<ILogger>().To<EnterpriseLibraryLogger>().InSingletonScope();
			}

			base.Load();
		}
	}
}
