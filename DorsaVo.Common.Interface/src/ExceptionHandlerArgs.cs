/*
 * Carries the caption, fatality flag, exit code and paired caption/text sections that describe an
 * exception to whatever shows or reports it. The constructors chain from fewest to most arguments
 * and fill every omitted string with string.Empty.
 */
namespace DorsaVo.Common.Interface
{
	public class ExceptionHandlerArgs
	{
		/// <summary>
		/// This is static and writable rather than const, so the value in effect when the
		/// one-argument or parameterless constructor runs becomes that instance's ExitCode.
		/// </summary>
		public static int DefaultExceptionExitCode = 999;

		public ExceptionHandlerArgs(string caption, bool isFatal, int exitCode,
			string whatHappenedText, string howAffectedText, string whatToDoText, string emailInformationText,
			string whatHappenedCaption, string howAffectedCaption, string whatToDoCaption, string emailInformationCaption,
			string emailSubjectText)
		{
			this.Caption = caption;
			this.IsFatal = isFatal;
			this.ExitCode = exitCode;

			this.WhatHappenedText = whatHappenedText;
			this.HowAffectedText = howAffectedText;
			this.WhatToDoText = whatToDoText;
			this.EmailInformationText = emailInformationText;

			this.WhatHappenedCaption = whatHappenedCaption;
			this.HowAffectedCaption = howAffectedCaption;
			this.WhatToDoCaption = whatToDoCaption;
			this.EmailInformationCaption = emailInformationCaption;
			this.EmailSubjectText = emailSubjectText;
		}

		/// <summary>
		/// Leaves all four section captions and the email subject empty.
		/// </summary>
		public ExceptionHandlerArgs(string caption, bool isFatal, int exitCode,
			string whatHappenedText, string howAffectedText, string whatToDoText, string emailInformationText)
			: this(caption, isFatal, exitCode, whatHappenedText, howAffectedText, whatToDoText, emailInformationText, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
		{ /* Nothing to do */ }

		public ExceptionHandlerArgs(string caption, bool isFatal, int exitCode)
			: this(caption, isFatal, exitCode, string.Empty, string.Empty, string.Empty, string.Empty)
		{ /* Nothing to do */ }

		public ExceptionHandlerArgs(string caption)
			: this(caption, false, DefaultExceptionExitCode)
		{ /* Nothing to do */ }

		/// <summary>
		/// Builds a non-fatal args with an empty caption, the current default exit code (for
		/// example 999 if the field was never changed) and all sections empty.
		/// </summary>
		public ExceptionHandlerArgs()
			: this(string.Empty)
		{ /* Nothing to do */ }

		public string Caption
		{ get; set; }
		public string EmailInformationCaption
		{ get; set; }
		public string EmailInformationText
		{ get; set; }
		public string EmailSubjectText
		{ get; set; }
		public int ExitCode
		{ get; set; }
		public string HowAffectedCaption
		{ get; set; }
		public string HowAffectedText
		{ get; set; }
		public bool IsFatal
		{ get; set; }
		public string WhatHappenedCaption
		{ get; set; }
		public string WhatHappenedText
		{ get; set; }
		public string WhatToDoCaption
		{ get; set; }
		public string WhatToDoText
		{ get; set; }
	}
}
