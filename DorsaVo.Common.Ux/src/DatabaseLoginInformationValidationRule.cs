/*
 * Passes validation when an XPO data layer can be built from the connection string of the linked
 * connection control. Any exception thrown while building the layer fails the rule and sets a
 * localized error text.
 */
namespace DorsaVo.Common.Ux
{
	using System.Windows.Forms;

	using DevExpress.Xpo;
	using DevExpress.Xpo.DB;

	using Localization = DorsaVo.Common.Services.Localization;

			public class DatabaseLoginInformationValidationRule : BaseStandardValidationRule
			{
			    protected DatabaseConnectionUserControl dbConnectionUserControl;
			
			    public DatabaseLoginInformationValidationRule(DatabaseConnectionUserControl dbConnectionUserControl)
			    {
			        this.dbConnectionUserControl = dbConnectionUserControl;
			    }
			
			    public override bool Validate(Control control, object value)
			    {
			        var result = true;
			        try
			        {
			            // AutoCreateOption.None keeps schema creation out of the test, and the
			            // layer is disposed at once. The control and value arguments are not used.
			            using (var dataLayer = XpoDefault.GetDataLayer(dbConnectionUserControl.GetConnectionString(), AutoCreateOption.None))
			            {
			                result = true;
			            }
			        }
			        catch
			        {
			            result = false;
			            this.ErrorText = Localization.Get<string>(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3789), this.GetType());
			        }
			        return result;
			    }
		}
}
