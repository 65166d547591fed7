namespace DorsaVo.Common.Ux.MemoEditExtensions
{
   using System;
   using System.Windows.Forms;

   using DevExpress.XtraEditors;

   using DorsaVo.Common.Tools;

   /// <summary>
   ///     The dx extensions memo edit.
   /// </summary>
   public static class DxExtensionsMemoEdit
   {
      #region Public Methods and Operators

      /// <summary>
      /// The append.
      /// </summary>
      /// <param name="memo">
      /// The memo.
      /// </param>
      /// <param name="text">
      /// The text.
      /// </param>
      /// <exception cref="InvalidOperationException">MemoEdit does not have an inner TextBox.</exception>
      public static void Append(this MemoEdit memo, string text)
      {
         // GuardAgainst checks the memo itself; the text may be null.
         GuardAgainst.ArgumentIsNull(memo, "memo");

         // Text goes through the inner TextBox so that AppendText adds it at the end of the text,
         // not at the caret, and moves the caret there.
         var textbox = GetMemoEditInnerTextBox(memo);
         if (textbox == null)
         {
            throw new InvalidOperationException("MemoEdit does not have an inner TextBox.");
         }

         // A null text appends nothing, but a memo without an inner TextBox still throws first.
         if (text != null)
         {
            textbox.AppendText(text);
         }
      }

      /// <summary>
      /// The append line.
      /// </summary>
      /// <param name="memo">
      /// The memo.
      /// </param>
      public static void AppendLine(this MemoEdit memo)
      {
         AppendLine(memo, string.Empty);
      }

      /// <summary>
      /// The append line.
      /// </summary>
      /// <param name="memo">
      /// The memo.
      /// </param>
      /// <param name="text">
      /// The text.
      /// </param>
      public static void AppendLine(this MemoEdit memo, string text)
      {
         // The line break goes before the text, never after, so the last line has no trailing
         // break. For example, Lines {"a"} plus AppendLine("b") appends "\r\nb". An empty memo
         // gets the text with no leading break.
         if (memo.Lines.Length > 0)
         {
            if (text == null)
            {
               text = Environment.NewLine;
            }
            else
            {
               text = Environment.NewLine + text;
            }
         }

         // Append always adds to end, not to the caret position.
         Append(memo, text);
      }

      /// <summary>
      /// The append line no scroll.
      /// </summary>
      /// <param name="memo">
      /// The memo.
      /// </param>
      public static void AppendLineNoScroll(this MemoEdit memo)
      {
         AppendLineNoScroll(memo, string.Empty);
      }

      /// <summary>
      /// The append line without scrolling so that memo looks un-updated.
      /// </summary>
      /// <param name="memo">
      /// The memo.
      /// </param>
      /// <param name="text">
      /// The text.
      /// </param>
      public static void AppendLineNoScroll(this MemoEdit memo, string text)
      {
         // This rebuilds the whole Lines array with one more entry instead of calling AppendText,
         // so the caret is not moved to the end. The cost grows with the full text on every call.
         GuardAgainst.ArgumentIsNull(memo, "memo");

         // Get current lines    
         var l = new System.Collections.ArrayList(memo.Lines);

         // Add a line    
         int i = l.Add(text);    

         // Set new text for your text memo    
         memo.Lines = l.ToArray(typeof(string)) as string[];    
      }

      /// <summary>
      /// The clear.
      /// </summary>
      /// <param name="memo">
      /// The memo.
      /// </param>
      public static void Clear(this MemoEdit memo)
      {
         memo.EditValue = string.Empty;
      }

      #endregion

      #region Methods

      /// <summary>
      /// The get <see cref="TextBox"/> on the memo.
      /// </summary>
      /// <param name="editor">
      /// The editor.
      /// </param>
      /// <returns>
      /// The <see cref="TextBox"/>. Null if one is not found.
      /// </returns>
      private static TextBox GetMemoEditInnerTextBox(TextEdit editor)
      {
         // A null editor yields null, which Append turns into InvalidOperationException. Only the
         // first TextBox among the direct child controls is used.
         if (editor != null)
         {
            foreach (Control control in editor.Controls)
            {
               if (control is TextBox)
               {
                  return (TextBox)control;
               }
            }
         }

         return null;
      }

      #endregion
   }
}
