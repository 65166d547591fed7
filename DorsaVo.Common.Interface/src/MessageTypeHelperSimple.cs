/*
 * Maps a MessageType to a logger level, a display caption and a standard icon key or image.
 * Display text comes from localization when one is supplied and from the enum name otherwise. The
 * image lookup goes through GetStandardImageName to the supplied image store.
 */
namespace DorsaVo.Common.Interface
{
	using System.Drawing;




	public static class MessageTypeHelperSimple
	{
		/// <summary>
		/// Question, and any other value not listed, falls to Information.
		/// </summary>
		public static LoggerLevel GetAppropriateLoggerLevel(MessageType messageType)
		{
			switch ( messageType )
			{
				case MessageType.Fatal:
					return LoggerLevel.Fatal;
				case MessageType.Error:
					return LoggerLevel.Error;
				case MessageType.Warning:
					return LoggerLevel.Warning;
				case MessageType.Information:
				default:
					return LoggerLevel.Information;
			}
		}

		/// <summary>
		/// A null localization gives the enum name, such as "Warning". A value not listed logs an
		/// error through EventBroker and also returns its enum name.
		/// </summary>
		public static string GetDisplayText(MessageType messageType, ILocalization localization)
		{
			if ( localization == null )
			{
				return GetEnglishDisplayText(messageType);
			}

			switch ( messageType )
			{
				case MessageType.Fatal:
					return localization.Get<string>("FatalMessageType", typeof(MessageTypeHelperSimple));
				case MessageType.Error:
					return localization.Get<string>("ErrorMessageType", typeof(MessageTypeHelperSimple));
				case MessageType.Warning:
					return localization.Get<string>("WarningMessageType", typeof(MessageTypeHelperSimple));
				case MessageType.Information:
					return localization.Get<string>("InformationMessageType", typeof(MessageTypeHelperSimple));
				case MessageType.Question:
					return localization.Get<string>("QuestionMessageType", typeof(MessageTypeHelperSimple));
				default:
					EventBroker.Log(string.Format("Unexpected MessageType: '{0}'", messageType), LoggerLevel.Error);
					return messageType.ToString();
			}
		}

		private static string GetEnglishDisplayText(MessageType messageType)
		{
			return messageType.ToString();
		}

		public static Image GetStandardImage(MessageType messageType, ButtonImageSize size, IButtonImages buttonImages)
		{
			// With no image store there is nothing to look up, so callers must handle a null
			// image.
			if ( buttonImages == null )
			{
				return null;
			}

			string key = GetStandardImageName(messageType);
			return buttonImages.GetImage(key, size);
		}

		/// <summary>
		/// Starts from the Question key, so any value the switch does not name gets the question
		/// icon.
		/// </summary>
		public static string GetStandardImageName(MessageType messageType)
		{
			string key = IconManager.CommonImages.Question;

			switch ( messageType )
			{
				case MessageType.Fatal:
					key = IconManager.CommonImages.FatalError;
					break;

				case MessageType.Error:
					key = IconManager.CommonImages.Error;
					break;

				case MessageType.Warning:
					key = IconManager.CommonImages.Warning;
					break;

				case MessageType.Information:
					key = IconManager.CommonImages.Information;
					break;

				case MessageType.Question:
					key = IconManager.CommonImages.Question;
					break;

				default:
					//Resort to default for all other types
					break;
			}

			return key;
		}
	}
}
