using System;
using System.Text;

namespace DorsaVo.Common.Tools
{
  /// <summary>
  /// <para>Purpose: Exception helper.</para>
  /// <para>Notes:   .</para>
  /// </summary>
  public static class ExceptionHelper
  {
    #region Methods
    public static string GetText(Exception exception)
    {
      string result = ExceptionText(exception);
      
      // Starts with the inner exception, so each level is listed again on its own line even though
      // ExceptionText already named its inner chain; an A→B→C chain yields three lines.
      Exception ex = exception.InnerException;
      while (ex != null)
      {
        result = string.Format("{0}{1}{2}", result, Environment.NewLine, ExceptionText(ex));
        ex = ex.InnerException;
      }
      
      return result;
    }

    public static string GetText(object message, Exception exception, bool showExceptionType)
    {
      if (showExceptionType)
      {
        return string.Format("{0}: {1}{2}{3}", exception.GetType().Name, message, Environment.NewLine, GetText(exception));
      }
      
      // Without the type, message and text are joined by a single space on one line.
      return string.Format("{0} {1}", message, GetText(exception));
    }

    /// <summary>
    /// Gets the text of an exception to the inner most exception level.
    /// </summary>
    /// <param name="message">Message to append to text.</param>
    /// <param name="exception">Exception whose text is being requested.</param>
    /// <returns>String in format 'message exceptionText'.</returns>
    public static string GetText(object message, Exception exception)
    {
      return GetText(message, exception, true);
    }

    private static string ExceptionText(Exception exception)
    {
      StringBuilder sb = new StringBuilder(exception.Message);

      Exception ex = exception.InnerException;
      while (ex != null)
      {
        sb.AppendFormat(" ({0}: {1})", ex.GetType().Name, ex.Message);
        ex = ex.InnerException;
      }

      // Only the first stack trace line is kept to keep the text short; an exception never thrown
      // has a null stack trace.
      return string.Format("{0} {1}", sb, StringHelper.GetFirstLine(exception.StackTrace));
    }

    public static string GetStackTrace(Exception exception)
    {
      return string.Format("{0}: {1}{2}{3}", exception.GetType().Name, exception.Message, Environment.NewLine,
                           exception.StackTrace);
    }
    #endregion
  }
}
