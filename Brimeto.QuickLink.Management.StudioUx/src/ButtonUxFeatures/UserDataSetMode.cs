/*
 * Turns the shared user-data-set mode flag on or off from a ribbon button and keeps the button's
 * pressed look in step with it. The flag lives in the shared state store under a single key, so it
 * is read and written under that key's lock. Other parts of the UI then learn of the change
 * through an event.
 */
using Brimeto.QuickLink.Core.Ux;
using DorsaVo.Common;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DevExpress.XtraBars;

namespace Brimeto.QuickLink.Management.StudioUx.ButtonUxFeatures
{
    [StudioUxFeature("UserDataSetMode", "UserDataSetModeButton", "Image.Common.User2", 
                    "RibbonPageHome", "RibbonPageGroupTools", 0, LaunchMethod = "ToggleUserDataSetMode", ShowWait = false,
                     ImageOverlayName = "Overlay.Common.Search")]
    public class UserDataSetMode
    {
        public static void ToggleUserDataSetMode(object data)
        {
            if (data != null)
            {
                // Any other type of argument, including null, leaves the mode unchanged and fires
                // no event.
                if (data is BarButtonItem)
                {
                    BarButtonItem barButton = (data as BarButtonItem);
                    // Check style makes the button stay pressed, so setting Down below can show
                    // whether the mode is on.
                    barButton.ButtonStyle = BarButtonStyle.Check;

                    IState stateController = CreationFactory.Factory.GetInterfacedInstance<IState>();
                    // The read, negate and write happen under the key's lock so two toggles cannot
                    // both read the same old value and cancel one another's change.
                    lock ( stateController.GetLock(Constants.UserDataSetModeState ) )
                    {
                        bool tcoLinkMode = stateController.GetState<bool>(Constants.UserDataSetModeState);
                        tcoLinkMode = !tcoLinkMode;
                        stateController.SetState(Constants.UserDataSetModeState, tcoLinkMode);    
                        barButton.Down = tcoLinkMode;
                    }
                    // The event is raised after the lock is released, so its handlers can read the
                    // new state without waiting.
                    EventBroker.Fire(null, Constants.EventBroker_UserDataSetMode, new EventBrokerArgs());
                }
            }
        }
    }
}
