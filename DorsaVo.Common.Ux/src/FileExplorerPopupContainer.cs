namespace DorsaVo.Common.Ux
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;

   using DevExpress.XtraEditors;
   using DevExpress.XtraTreeList;

   using DorsaVo.Common.Interface;
   using DorsaVo.Common.Services;

   /// <summary>
   /// A control that contains a tree structure [from <see cref="FileExplorer"/>] which can then be assigned to a popup container edit.
   /// </summary>
   [Serializable]
   public class FileExplorerPopupContainer :
      PopupContainerControl
     ,IFileExplorer
   {
      #region Fields

      private TreeList treeList;

      private FileExplorer                   fileExplorer;

      private CursorStack cursorStack;

      private IContainer components;

      #endregion

      #region Constructors and Destructors

      /// <summary>
      ///   Initializes a new instance of the <see cref = "FileExplorerPopupContainer" /> class.
      /// </summary>
      /// <param name="cursorStack">The cursor stack.</param>
      public FileExplorerPopupContainer(CursorStack cursorStack)
      {
         InitializeComponent();

         this.cursorStack = cursorStack;

         // The tree is created here but stays empty until Initialize binds it.
         this.treeList = new TreeList();
         this.treeList.FocusedNodeChanged += this.treeList_FocusedNodeChanged;
         this.treeList.Dock = DockStyle.Fill;
         this.Controls.Add(this.treeList);

         // These are the same defaults as FileExplorer except ShowFiles, so the picker lists
         // folders only unless that is set.
         this.FileMask = "*";
         this.ShowFixedDrives = true;
         this.ShowNetworkedDrives = true;
         this.ShowRemovableDrives = true;
         this.ShowCDRomDrives = true;
         this.ShowRamDrives = false;
         this.ShowFiles = false;
         this.ShowHiddenDirectories = true;
      }

      #endregion

      #region Methods

      /// <summary>
      /// Any focus change picks the node's full path from the Data column and closes the popup.
      /// This needs the control to be assigned to a PopupContainerEdit, because it relies on
      /// OwnerEdit.
      /// </summary>
      void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
      {
         this.OwnerEdit.Text = e.Node.GetValue("Data").ToString();
         this.OwnerEdit.ClosePopup();
      }
      #endregion

      #region Public Methods and Operators

      /// <summary>
      /// Initialize the file explorer popup container control.
      /// </summary>
      public void Initialize()
      {
         // The settings are copied into the explorer once, here. Properties changed after
         // Initialize do not reach it.
         this.fileExplorer = new FileExplorer(
                                              CreationFactory.Factory.GetInterfacedInstance<ILocalization>(), 
                                              CreationFactory.Factory.GetInterfacedInstance<IButtonImages>());

         this.fileExplorer.FileMask = this.FileMask;
         this.fileExplorer.ShowFixedDrives = this.ShowFixedDrives;
         this.fileExplorer.ShowNetworkedDrives = this.ShowNetworkedDrives;
         this.fileExplorer.ShowRemovableDrives = this.ShowRemovableDrives;
         this.fileExplorer.ShowCDRomDrives = this.ShowCDRomDrives;
         this.fileExplorer.ShowRamDrives = this.ShowRamDrives;
         this.fileExplorer.ShowFiles = this.ShowFiles;
         this.fileExplorer.ShowHiddenDirectories = this.ShowHiddenDirectories;

         // All properties must be set before this call.
         this.fileExplorer.Inititalize(this.treeList, this.cursorStack);
      }

      #endregion

      #region Public Properties

      /// <summary>
      ///   Gets or sets the file mask.
      /// </summary>
      public string                          FileMask { get; set; }

      /// <summary>
      ///   Gets or sets a value indicating whether show cd rom drives.
      /// </summary>
      public bool                            ShowCDRomDrives { get; set; }

      /// <summary>
      ///   Gets or sets a value indicating whether show fixed drives.
      /// </summary>
      public bool                            ShowFixedDrives { get; set; }

      /// <summary>
      ///   Gets or sets a value indicating whether show networked drives.
      /// </summary>
      public bool                            ShowNetworkedDrives { get; set; }

      /// <summary>
      ///   Gets or sets a value indicating whether show ram drives.
      /// </summary>
      public bool                            ShowRamDrives { get; set; }

      /// <summary>
      ///   Gets or sets a value indicating whether show removable drives.
      /// </summary>
      public bool                            ShowRemovableDrives { get; set; }

      /// <summary>
      ///   Gets or sets a value indicating whether show files.
      /// </summary>
      public bool                            ShowFiles { get; set; }

      /// <summary>
      ///   Gets or sets a value indicating whether show hidden directories.
      /// </summary>
      public bool                            ShowHiddenDirectories { get; set; } 
      #endregion

      #region Methods

      /// <summary>
      /// The dispose.
      /// </summary>
      /// <param name="disposing">
      /// The disposing.
      /// </param>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               // The tree list is not disposed here; as a child control, the base Dispose disposes
               // it.
               components.Dispose();
            }
         }

         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {

         ((ISupportInitialize)(this)).BeginInit();
         this.SuspendLayout();

         ((ISupportInitialize)(this)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion
   }
}
