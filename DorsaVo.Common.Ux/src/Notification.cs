/*
 * Implements INotification on top of a DevExpress AlertControl and an optional owner form.
 * Initialize has to run first: it checks both argument types, stores them and sets IsInitialized.
 * Show always takes the modal path. ShowAlert uses the alert control when one is set and otherwise
 * falls back to the modal path, which makes the owner form the parent when the caller gave none.
 */
namespace DorsaVo.Common.Ux
{
	using System.Windows.Forms;

	using DevExpress.XtraBars.Alerter;

	using DorsaVo.Common.Interface;
	using DorsaVo.Common.Services;
	using DorsaVo.Common.Tools;
	using DorsaVo.Common.Ux;

			public class Notification : INotification
			{
			    private Form ownerForm;
			    private AlertControl alertControl;
			    private bool isInitialized;
			
			    public Notification()
			    {
			    }
			
			    public void Initialize(object displayContext, object alertControl)
			    {
			        // alertControl must be non-null, because calling GetType on null throws.
			        GuardAgainst.ArgumentIsNotAssignableFrom(alertControl.GetType(), typeof(AlertControl), A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3559));
			
			        // A null displayContext is accepted. ownerForm then stays null, and modal
			        // messages get no default parent.
			        if (displayContext != null)
			        {
			            GuardAgainst.ArgumentIsNotAssignableFrom(displayContext.GetType(), typeof(Form), A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3559));
			            this.ownerForm = (Form)displayContext;
			        }
			        this.alertControl = (AlertControl)alertControl;
			        isInitialized = true;
			    }
			
			    public void Show(IShowMessageEventArgs eventArgs)
			    {
			        this.ShowModal(eventArgs);
			    }
			
			    public void ShowAlert(IShowMessageEventArgs eventArgs)
			    {
			        // alertControl is only null here before Initialize has run, and the message
			        // then falls back to a modal dialog.
			        if (alertControl == null)
			            Show(eventArgs);
			        else
			            ShowMessageTools.ShowAlert(alertControl, ownerForm, eventArgs);
			    }
			
			    public void ShowModal(IShowMessageEventArgs eventArgs)
			    {
			        // A Parent set by the caller is kept. Otherwise the caller's event args object
			        // is changed to point at the owner form.
			        if (eventArgs.Parent == null)
			            eventArgs.Parent = ownerForm;
			        ShowMessageTools.ShowMessage(eventArgs);
			    }
			
			    public bool IsInitialized
			    {
			        get
			        {
			            return isInitialized;
			        }
			    }
		}
}
