namespace DorsaVo.Common.Ux
{
   using System;
   using System.Windows.Forms;

   using DorsaVo.Common.Tools;


   /// <summary>
   /// Helper Methods
   /// </summary>
   public static class FormHelper
   {
      /// <summary>
      /// The get main form.
      /// </summary>
      /// <returns>
      /// </returns>
      public static Form GetMainForm()
      {
         // This is just the simple approach, but it should be enough.
         foreach (Form openForm in Application.OpenForms)
         {
            // This returns the first open form, in Application.OpenForms order, whose type has the
            // main-window attribute. It returns null if none is open.
            if (ReflectionHelper.HasAttribute<IsApplicationMainFormAttribute>(openForm.GetType()))
            {
               return openForm;
            }
         }

         return null;
      }

      /// <summary>
      /// The get form.
      /// </summary>
      /// <param name="type">
      /// The type.
      /// </param>
      /// <returns>
      /// The <see cref="Form"/>.
      /// </returns>
      public static Form GetForm(Type type)
      {
         foreach (Form openForm in Application.OpenForms)
         {
            // Only an exact type match counts; a form of a derived type is not found. The first
            // match in OpenForms order is returned.
            if (openForm.GetType() == type)
            {
               return openForm;
            }
         }

         return null;
      }

      /// <summary>
      /// The form exists.
      /// </summary>
      /// <param name="type">
      /// The type.
      /// </param>
      /// <returns>
      /// The <see cref="bool"/>.
      /// </returns>
      public static bool FormExists(Type type)
      {
         return GetForm(type) != null;
      }


      /// <summary>
      /// The bring to front.
      /// </summary>
      /// <param name="type">
      /// The type.
      /// </param>
      public static void BringToFront(Type type)
      {
         var form = GetForm(type);
         if (form != null)
         {
            // Nothing happens when no form of that type is open.
            form.BringToFront();
         }
      }
   }
}
