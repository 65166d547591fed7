/*
 * Windows Forms layer over ProductApplicationHelperBase. It adds folders relative to the
 * executable to the help-file search and, after base initialization, sets up ApplicationHelper
 * with the exception-handler setting.
 */
namespace DorsaVo.Common.Ux
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Windows.Forms;

	using DorsaVo.Common.Data.Ux;
	using DorsaVo.Common.Interface;
	using DorsaVo.Common.Interface.Ux;
	using DorsaVo.Common.Services;
	using DorsaVo.Common.Tools;
	using DorsaVo.Common.Tools.Ux;

			public abstract class ProductApplicationHelperBaseUx : ProductApplicationHelperBase
			{
			    protected ProductApplicationHelperBaseUx()
			    {
			    }
			
			    protected override List<string> PathsToCheckForHelpFiles()
			    {
			        List<string> results = base.PathsToCheckForHelpFiles();
			        // These paths come after the base class's paths. The first is the executable's
			        // folder, and the second is a named folder beside it under its parent
			        // directory.
			        results.Add(Path.GetDirectoryName(Application.ExecutablePath));
			        results.Add(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Application.ExecutablePath)), A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3584)));
			
			        return results;
			    }
			
			    public override void Initialize(Type employeeType, IInitializeData initializeData)
			    {
			        base.Initialize(employeeType, initializeData);
			        // This runs after base.Initialize, so it uses the UseGlobalExceptionHandler
			        // value as it stands once the base has initialized.
			        ApplicationHelper.Initialize(UseGlobalExceptionHandler);
			    }
		}
}
