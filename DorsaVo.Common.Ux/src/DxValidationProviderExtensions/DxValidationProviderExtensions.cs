/*
 * Removes every validation rule from a DevExpress DXValidationProvider, which offers no public way
 * to clear them all. It reads the provider's non-public instance field named validate as a
 * Hashtable keyed by control and sets each control's rule to null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DorsaVo.Common.Ux.DxValidationProviderExtensions {
   public static class DxValidationProviderExtensions

   {
      public static void Clear(this DXValidationProvider provider) {
         FieldInfo fi = provider.GetType().GetField("validate", BindingFlags.NonPublic | BindingFlags.Instance);
         // If the field is not found, the method does nothing.
         if (fi != null) {
            Hashtable validations = (Hashtable) fi.GetValue(provider);
            if (validations != null) {
               // Keys are copied into a list first so the table is not being enumerated while
               // SetValidationRule is called for each control.
               var keys = new List<System.Windows.Forms.Control>(validations.Count);
               foreach (System.Windows.Forms.Control control in validations.Keys)
                  keys.Add(control);

               foreach (System.Windows.Forms.Control control in keys) {
                  provider.SetValidationRule(control, null);
               }
            }
         }
      }
   }
}
