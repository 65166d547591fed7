using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// This class will interface to the assemblies that tell all the other assemblies that can get dorsaVo specific.
	/// </summary>
  [CreationFactoryModule]
  public class QuickLinkFactory : FactoryCore
  {
    public QuickLinkFactory()
    {
    }

    public override void Load()
    {
      // Product information is bound before base.Load so the base bindings can use it, and only
      // when nothing else has bound it first, so an earlier binding wins.
      if (!DorsaVo.Common.Services.CreationFactory.Factory.IsInterfaceBound<IProductInformation>())
        Bind<IProductInformation>().To<QuickLinkProductInformation>().InSingletonScope();

      base.Load();

      // The message sink is bound after base.Load and only if still unbound, so a base binding is
      // kept.
      if (!DorsaVo.Common.Services.CreationFactory.Factory.IsInterfaceBound<IMessageSinkSender>())
        Bind<IMessageSinkSender>().To<MessageSinkSender>().InSingletonScope();

    }
  }
}
