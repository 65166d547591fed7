/*
 * Bundles a log message with its level and an optional exception or stack frame. Every constructor
 * chains to the two-argument one, which clears both and sets CheckEnabled to true.
 */
namespace DorsaVo.Common.Interface
{
	using System;
	using System.Diagnostics;




	/// <summary>Used to encapsulate the various logging data features...</summary>
	public class LogMessageInfo
	{
		public LogMessageInfo(string message, LoggerLevel level)
		{
			this.IsException = false;
			this.StackFrame = null;
			this.Message = message;
			this.Level = level;
			this.CheckEnabled = true;
		}

		public LogMessageInfo(string message, LoggerLevel level, bool checkEnabled)
			: this(message, level)
		{
			this.CheckEnabled = checkEnabled;
		}

		/// <summary>
		/// Sets IsException so consumers can tell the two kinds apart; CheckEnabled stays true
		/// here.
		/// </summary>
		public LogMessageInfo(string message, Exception exception, LoggerLevel level)
			: this(message, level)
		{
			this.IsException = true;
			this.Exception = exception;
		}

		/// <summary>
		/// Chains through the stack-frame constructor first, so this constructor writes
		/// CheckEnabled last, after the base constructor has set it to true.
		/// </summary>
		public LogMessageInfo(string message, StackFrame stackFrame, LoggerLevel level, bool checkEnabled)
			: this(message, stackFrame, level)
		{
			this.CheckEnabled = checkEnabled;
		}

		public LogMessageInfo(string message, StackFrame stackFrame, LoggerLevel level)
			: this(message, level)
		{
			this.StackFrame = stackFrame;
		}

		public Exception Exception
		{ get; private set; }
		public bool CheckEnabled
		{ get; private set; }
		public bool IsException
		{ get; private set; }
		public LoggerLevel Level
		{ get; private set; }
		public string Message
		{ get; private set; }
		public StackFrame StackFrame
		{ get; private set; }
	}
}
