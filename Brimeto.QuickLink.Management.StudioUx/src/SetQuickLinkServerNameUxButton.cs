/*
 * Lets an administrator or power user rename the QuickLink hub. The button handler reads the
 * current name from shared state and shows it in an input box. It then checks that the entry is
 * non-empty and different from the current name. The public SetQuickLinkServerName(string)
 * overload checks the role again, sends a SetHubName message that needs a reply, and reads the
 * reply's success flag. After a successful rename the handler stores the name the hub now reports
 * and fires a UX reset.
 */
using System.Windows.Forms;
using System.Security.Principal;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.ManagementStudio.Core;

using DorsaVo.Common.Services;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Ux;

namespace Brimeto.QuickLink.Management.StudioUx
{
	[StudioUxFeature("SetQuickLinkServerNameWindow", "SetQuickLinkServerName", "Image.Common.Pencil", 
                     "RibbonPageTools", "RibbonPageGroupTools", 296, LaunchMethod = "SetQuickLinkServerName", ShowWait = false)]
    public class SetQuickLinkServerNameUxButton
    {
        public static void SetQuickLinkServerName(object data)
        {
            ICurrentUser user = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
            ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

            // Holding either role is enough. Anyone else gets a permission error and no input box.
            if (user.IsInRole(UserAccess.QuickLinkAdministrator) || user.IsInRole(UserAccess.QuickLinkPowerUser))
            {
                Form mainForm = FormHelper.GetMainForm();
                InputBoxArgs inputBoxArgs = new InputBoxArgs(mainForm, localization.GetFormatedString(LocalizationStringCache.Singleton.SetServerNameText, typeof(SetQuickLinkServerNameUxButton)), "",
                                                             localization.GetFormatedString(LocalizationStringCache.Singleton.SetServerNameTitle, typeof(SetQuickLinkServerNameUxButton)), 50);

                IState state = CreationFactory.Factory.GetInterfacedInstance<IState>();
                // The current name starts empty and comes from state only when the state service
                // is available. It also serves as the input box's pre-filled text.
                string ret = string.Empty;
                if (state != null)
                {
                    ret = state.GetState<string>(Constants.StateSetServerName);
                }

                string newName = ret;
                // The input box only allows letters and digits without spaces. On OK, newName
                // holds the user's entry.
                if (InputBox.ShowDialog(inputBoxArgs, InputBoxStringType.AlphaNumericNoSpaces, ref newName) == DialogResult.OK)
                {
                    // An empty entry or a cancel ends the method without any message.
                    if (!string.IsNullOrEmpty(newName))
                    {
                        // string.Compare without options is case-sensitive, so changing only the
                        // letter case, such as from "Hub1" to "hub1", still counts as a new name
                        // and is sent.
                        if (string.Compare(ret, newName) != 0)
                        {
                            if(SetQuickLinkServerName(newName))
                            {
                                QpMessageBox.ShowInformation(null, localization.GetFormatedString(LocalizationStringCache.Singleton.HubServerNameChanged, typeof(SetQuickLinkServerNameUxButton)));

                                if(state != null)
                                {
                                    bool attachedToHub; 
                                    // The stored name is the one read back from the hub, not the
                                    // typed text, so the state matches what the hub actually uses.
                                    state.SetState(Constants.StateSetServerName, ManagementStudioClientManager.Singleton.GetHubName(out attachedToHub));
                                }

                                // The overload has already fired this reset after a successful
                                // send, so a successful rename raises it twice.
                                EventBroker.Fire(new object(), Constants.EventBroker_ResetUX, new EventBrokerArgs());
                            }
                            else
                            {
                                QpMessageBox.ShowError(null, localization.GetFormatedString(LocalizationStringCache.Singleton.ProblemSettingHubName, typeof(SetQuickLinkServerNameUxButton)));
                            }
                        }
                        else
                        {
                            QpMessageBox.ShowInformation(null, localization.GetFormatedString(LocalizationStringCache.Singleton.HubServerNameUnchanged, typeof(SetQuickLinkServerNameUxButton)));
                        }
                    }
                }
            }
            else
            {
                QpMessageBox.ShowError(null, localization.GetFormatedString(LocalizationStringCache.Singleton.DoNotHavePermissionTo, typeof(SetQuickLinkServerNameUxButton)));
            }
        }

        /// <summary>
        /// Can be called apart from the button. It returns false without sending when the user
        /// lacks both roles, after showing a permission error.
        /// </summary>
        public static bool SetQuickLinkServerName(string newServerName)
        {
            bool sentOk = true;
            ICurrentUser user = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
            if (user.IsInRole(UserAccess.QuickLinkAdministrator) || user.IsInRole(UserAccess.QuickLinkPowerUser))
            {
                IQuickLinkClientCommunicationsManager qlCommunicationClient = CreationFactory.Factory.
                                                                              GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();

                TextPayload payload = new TextPayload(newServerName);
                QuickLinkMessage<TextPayload> message = new QuickLinkMessage<TextPayload>(payload, QuickLinkMessageEnum.SetHubName, ProductEnum.Hub, MustRespondType.Yes,
                                                                                          new MessageVector(MessageVectorEnum.ClientToHub));
                string msgXml;
                // A failed send skips parsing the reply and skips both events.
                sentOk = qlCommunicationClient.SendMessage(message, out msgXml);

                if (sentOk)
                {
                    // The reply XML is parsed as a SuccessfulPayload message, and its Success flag
                    // becomes the result.
                    QuickLinkMessage<SuccessfulPayload> successfulMessage = new QuickLinkMessage<SuccessfulPayload>(msgXml);
                    sentOk = successfulMessage.Payload.Success;
                    if (sentOk)
                    {
                        // The main form reads the hub's name again for its status bar on this event.
                        EventBroker.Fire(new object(), QuickLinkEventTopicNames.HubNameChanged, new EventBrokerArgs());
                    }
                   
                    // The reset fires whenever the send succeeds, even if the hub reports the
                    // rename failed.
                    EventBroker.Fire(new object(), Constants.EventBroker_ResetUX, new EventBrokerArgs());
                }
            }
            else
            {
                //Should not happen, but...
                sentOk = false;
                ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                // This path shows its own error. Callers that check the false result may report a
                // failure a second time.
                QpMessageBox.ShowError(null, localization.GetFormatedString(LocalizationStringCache.Singleton.DoNotHavePermissionTo, typeof(SetQuickLinkServerNameUxButton)));
            }

            return sentOk;
        }
    }
}
