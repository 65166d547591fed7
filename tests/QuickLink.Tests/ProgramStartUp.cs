using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;

namespace QuickLink.Tests
{
    /// <summary>
    /// Joins the program's static creation factory once per process, the way Program.Main does
    /// before its first Get: the composition root is built on the first Get from the assemblies
    /// present then, so every test that touches the factory calls Start first.
    /// </summary>
    internal static class ProgramStartUp
    {
        private static readonly Lazy<bool> started = new Lazy<bool>(() =>
        {
            ApplicationHelper.InitializeWinForms();
            CreationFactory.Factory.ForceCreation();
            CreationFactory.Factory.CompositionRootAssemblies.Add(Assembly.GetAssembly(typeof(QuickLinkManagementStudioFactory)));
            new TestHostApplicationHelper().Initialize();
            return true;
        }, LazyThreadSafetyMode.ExecutionAndPublication);

        internal static void Start()
        {
            bool value = started.Value;
        }

        /// <summary>
        /// The program's QuickLinkApplicationHelperUx; the test host has no entry assembly, whose
        /// folder the help file lookup starts from, so the help file is looked for beside the tests.
        /// </summary>
        private class TestHostApplicationHelper : QuickLinkApplicationHelperUx
        {
            protected override List<string> PathsToCheckForHelpFiles()
            {
                return new List<string> { AppDomain.CurrentDomain.BaseDirectory };
            }
        }
    }
}
