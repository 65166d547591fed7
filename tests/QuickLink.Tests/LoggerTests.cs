using System;
using System.IO;
using System.Reflection;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using Brimeto.QuickLink.Core;
using Xunit;

namespace QuickLink.Tests
{
    /// <summary>
    /// 008's EnterpriseLibraryLogger as the program gets it: ILogger from the creation factory with
    /// 018's QuickLinkFactory loaded, initialized as ApplicationHelper.Initialize (013) does.
    /// </summary>
    [Collection("CreationFactory")]
    public class LoggerTests
    {
        [Fact]
        public void LoggerWritesTheEntryToItsFile()
        {
            Assembly quickLinkCore = typeof(QuickLinkFactory).Assembly;
            if (!CreationFactory.Factory.CompositionRootAssemblies.Contains(quickLinkCore))
            {
                CreationFactory.Factory.CompositionRootAssemblies.Add(quickLinkCore);
            }

            ILogger logger = CreationFactory.Factory.GetInterfacedInstance<ILogger>();
            Assert.IsType<EnterpriseLibraryLogger>(logger);
            logger.Initialize();

            string message = "Logger test entry " + Guid.NewGuid().ToString("N");
            logger.Log(message, LoggerLevel.Error);

            // The file the logger names: the product's shared folder, under the entry assembly's name.
            Assembly entry = Assembly.GetEntryAssembly();
            string fileName = DorsaVoProductHelper.LoggingFileName(
                CreationFactory.Factory.GetInterfacedInstance<IProductInformation>().Product,
                entry == null ? string.Empty : entry.GetName().Name);
            Assert.Contains(message, File.ReadAllText(fileName));
        }
    }
}
