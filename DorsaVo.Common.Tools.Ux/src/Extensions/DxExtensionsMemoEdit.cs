/*
 * Adds text-appending helpers to a DevExpress MemoEdit. Append and AppendLine write through the
 * TextBox found among the memo's child controls, where TextBox.AppendText also moves the caret to
 * the end. AppendLineNoScroll instead rebuilds the Lines array and assigns it back.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DorsaVo.Common.Tools.Ux.Extensions
{
    /// <summary>
    /// Simple, little extension methods for the XtraEditors namespace
    /// </summary>
    public static class DxExtensionsMemoEdit
    {
        #region Properties and Indexers
        #endregion

        #region Construction and Destruction
        #endregion

        #region Methods
        #region Public
        
        public static void Append( this MemoEdit memo, string text )
        {
             GuardAgainst.ArgumentIsNull(memo, "memo");

            // This throws if the memo has no TextBox child, even when text is null and nothing
            // would be appended.
            TextBox editor = GetMemoEditInnerTextBox( memo );

            if ( editor == null )
            {
                throw new InvalidOperationException( "Inner TextBox could not be found." );
            }

            if ( text != null )
            {
                //no need for a trace here
                editor.AppendText( text );
            }
        }
        
        public static void AppendLine( this MemoEdit memo )
        {
            AppendLine( memo, string.Empty );
        }

        public static void AppendLine( this MemoEdit memo, string text )
        {

            // Adding the break only when lines exist keeps an empty memo from starting with a
            // blank line. With "a" present, AppendLine("b") gives "a", a newline, then "b"; on an
            // empty memo it gives just "b".
            if (memo.Lines.Length > 0) // only add a newlinecharacter after the first line
            {
                text = text == null
                    ? Environment.NewLine
                    : Environment.NewLine + text;
            }

            Append( memo, text );
        }

        /// <summary>
        /// This will append a new blank line to the memo's lines.
        /// </summary>
        /// <param name="memo"></param>
        public static void AppendLineNoScroll( this MemoEdit memo )
        {
            AppendLineNoScroll( memo, string.Empty );
        }

        public static void AppendLineNoScroll( this MemoEdit memo, string text )
        {
            GuardAgainst.ArgumentIsNull(memo, "memo");

            // Every call copies and reassigns all lines, so its cost grows with the memo's length.
            ArrayList lines = new ArrayList(memo.Lines);
            int index = lines.Add(text);
            memo.Lines = lines.ToArray(typeof(string)) as string[];
        }
        
        #endregion
        #endregion

        #region Fields
        #endregion
        #region Helpers

        private static TextBox GetMemoEditInnerTextBox( TextEdit editor )
        {
            // Returns the first TextBox among the editor's direct children, or null when the
            // editor is null or no TextBox is found.
            if ( editor != null )
            {
                foreach ( Control c in editor.Controls )
                {
                    if ( c is TextBox )
                    {
                        return (TextBox)c;
                    }
                }
            }

            return null;
        }


        #endregion
    }
}
