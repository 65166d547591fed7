using System;
using System.IO;
using System.Reflection;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using Xunit;

namespace QuickLink.Tests
{
    /// <summary>
    /// The EnterpriseLibraryLogger as the program gets it: ILogger from the creation factory as
    /// the program's start joins it, initialized there by ApplicationHelper.Initialize.
    /// </summary>
    [Collection("CreationFactory")]
    public class LoggerTests
    {
        [Fact]
        public void LoggerWritesTheEntryToItsFile()
        {
            // The program's start initializes the logger (ApplicationHelper.Initialize).
            ProgramStartUp.Start();

            ILogger logger = CreationFactory.Factory.GetInterfacedInstance<ILogger>();
            Assert.IsType<EnterpriseLibraryLogger>(logger);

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
