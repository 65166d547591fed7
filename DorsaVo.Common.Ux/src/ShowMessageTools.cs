/*
 * Shows application messages either as modal message boxes through QpMessageBox or as DevExpress
 * alert pop-ups. Three instance methods subscribe to event-broker topics and dispatch on the type
 * of the event data; the static methods can be called directly. Whenever an IShowMessageEventArgs
 * has no caption, one is filled in from its message type, which changes the caller's object. The
 * IState given to the constructor is read only by the debug topic.
 */
using System;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DevExpress.XtraBars.Alerter;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
	#region ShowMessageTools

	public class ShowMessageTools
	{
		#region Private fields

		private IState state;
		#endregion
		#region Public constructor & destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ShowMessageTools"/> class.
		/// </summary>
		///<param name="state"><see cref="IState"/> instance.</param>
		public ShowMessageTools(IState state)
		{
			this.state = state;
		}
		#endregion

		#region Public methods

		/// <summary>
		/// The parent is passed to the box only when it is a Control; any other parent object is
		/// treated as none.
		/// </summary>
		public static void ShowMessage(IShowMessageEventArgs showMessageEventArgs)
		{
			Control parent = null;
			if (showMessageEventArgs.Parent != null)
			{
				if (showMessageEventArgs.Parent is Control)
					parent = showMessageEventArgs.Parent as Control;
			}
			if (String.IsNullOrEmpty(showMessageEventArgs.Caption))
				showMessageEventArgs.Caption = MessageTypeHelper.GetDisplayText(showMessageEventArgs.Type);
			DialogResult dialogResult = QpMessageBox.ShowMessage(parent, showMessageEventArgs.Text, showMessageEventArgs.Caption, showMessageEventArgs.Type);
			
		}

		public static void ShowMessage(string messageText)
		{
			// A bare string always shows as an error with an empty caption and no parent.
			DialogResult dialogResult = QpMessageBox.ShowMessage(null, messageText, string.Empty, MessageType.Error);
		}

		/// <summary>
		/// Data other than IShowMessageEventArgs or a string throws, so publishers of this topic
		/// must send one of those.
		/// </summary>
		[EventSubscriber("Common.Application.Ux.ShowMessage")]
		public void ShowMessage(object sender, string eventTopic, EventBrokerArgs e)
		{
			if (e.Data is IShowMessageEventArgs)
			{
				ShowMessage((IShowMessageEventArgs)e.Data);
			}
			else if (e.Data is string)
			{
				ShowMessage((string)e.Data);
			}
			else
				throw new Exception("Wrong or unrecognized ShowMessage call.");
		}

		/// <summary>
		/// Application.Exit runs after the box closes. It also runs when the data is of neither
		/// type, in which case nothing is shown.
		/// </summary>
		[EventSubscriber("Common.Application.Ux.ShowFatalMessage")]
		public void ShowFatalMessage(object sender, string eventTopic, EventBrokerArgs e)
		{
			if (e.Data is IShowMessageEventArgs)
			{
				ShowMessage((IShowMessageEventArgs)e.Data);
			}
			else if (e.Data is string)
			{
				ShowMessage((string)e.Data);
			}
			Application.Exit();
		}

		[EventSubscriber("Common.Debug.ShowError.MessageBox")]
		public void DebugShowErrorInYourFace(object sender, string eventTopic, EventBrokerArgs e)
		{
			// The box appears only when NotificationEnabled is false and DebugNotificationEnabled
			// is true; any other combination returns silently.
			if (state.GetState<bool>("NotificationEnabled") || !state.GetState<bool>("DebugNotificationEnabled"))
				return; 
			QpMessageBox.ShowError(null, e.Data.ToString(), "Debug error");
		}

		/// <summary>
		/// Converts message arguments into an AlertInfo carrying the caption, the text and a
		/// 32-pixel standard image for the message type.
		/// </summary>
		public static AlertInfo ShowMessageEventArgsToAlertInfo(IShowMessageEventArgs showMessageEventArgs)
		{
			if (String.IsNullOrEmpty(showMessageEventArgs.Caption))
				showMessageEventArgs.Caption = MessageTypeHelper.GetDisplayText(showMessageEventArgs.Type);
			var alertInfo = new AlertInfo(showMessageEventArgs.Caption, showMessageEventArgs.Text);
			alertInfo.Image = showMessageEventArgs.GetImage(ButtonImageSize.Standard32);
			alertInfo.Image = MessageTypeHelper.GetStandardImage(showMessageEventArgs.Type, ButtonImageSize.Standard32);
			return alertInfo;
		}

		/// <summary>
		/// Dispatches on the message's runtime type. A null message becomes an Info alert
		/// describing the problem, with owner passed in. An AlertInfo is shown as is, and any other
		/// object is shown by its ToString text.
		/// </summary>
		public static void ShowAlert(DevExpress.XtraBars.Alerter.AlertControl alertControl, Form owner, object message)
		{
			if (message == null)
				ShowAlert(alertControl, new ShowMessageEventArgs(owner, "Message argument", "The message argument to ShowAlert(message) is null.", MessageType.Info));
			else if (message is IShowMessageEventArgs)
			{
				ShowAlert(alertControl, owner, ShowMessageEventArgsToAlertInfo(message as IShowMessageEventArgs));
			}
			else if (message is AlertInfo)
			{
				ShowAlert(alertControl, owner, message as AlertInfo);
			}
			else
			{
				ShowAlert(alertControl, owner, new AlertInfo(null, "Message argument", message.ToString()));
			}
		}

		public static void ShowAlert(DevExpress.XtraBars.Alerter.AlertControl alertControl, object message)
		{
			ShowAlert(alertControl, null, message);
		}

		/// <summary>
		/// All ShowAlert overloads end here; alertControl is checked by
		/// GuardAgainst.ArgumentIsNotNull before Show is called.
		/// </summary>
		public static void ShowAlert(DevExpress.XtraBars.Alerter.AlertControl alertControl, Form owner, AlertInfo alertInfo)
		{
			GuardAgainst.ArgumentIsNotNull(alertControl, "alertControl");
			alertControl.Show(owner, alertInfo);
		}

		public static void ShowAlert(DevExpress.XtraBars.Alerter.AlertControl alertControl, IShowMessageEventArgs showMessageEventArgs)
		{
			AlertInfo alertInfo = ShowMessageEventArgsToAlertInfo(showMessageEventArgs);
			Form form = null;
			// Only a Form parent can own the alert; other parents give no owner.
			if (showMessageEventArgs.Parent is Form)
				form = showMessageEventArgs.Parent as Form;
			ShowAlert(alertControl, form, alertInfo);
		}

		public static MessageBoxIcon GetMessageBoxIcon(MessageType messageType)
		{
			MessageBoxIcon messageBoxIcon = MessageBoxIcon.None;
			// Fatal and Error share the Stop icon; Info and any unlisted type map to Information.
			switch (messageType)
			{
				case MessageType.Fatal:
					messageBoxIcon = MessageBoxIcon.Stop;
					break;
				case MessageType.Error:
					messageBoxIcon = MessageBoxIcon.Stop;
					break;
				case MessageType.Warning:
					messageBoxIcon = MessageBoxIcon.Warning;
					break;
				case MessageType.Question:
					messageBoxIcon = MessageBoxIcon.Question;
					break;
				case MessageType.Info:
				default:
					messageBoxIcon = MessageBoxIcon.Information;
					break;
			}
			return messageBoxIcon;
		}
		#endregion
	}
	#endregion

}
