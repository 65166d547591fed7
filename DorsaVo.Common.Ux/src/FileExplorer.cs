namespace DorsaVo.Common.Ux
{
   using System;
   using System.IO;
   using System.Linq;
   using System.Windows.Forms;

   using DevExpress.XtraTreeList;
   using DevExpress.XtraTreeList.Nodes;

   using DorsaVo.Common.Data;
   using DorsaVo.Common.Interface;
   using DorsaVo.Common.Tools;

   /// <summary>
   /// An explorer control that shows a file and drive tree.
   /// </summary>
   [Serializable]
   public class FileExplorer :
      IFileExplorer
   {

      #region Fields

      private IButtonImages                  buttonImages;

      private DevExpress.XtraTreeList.Columns.TreeListColumn columnData;

      private DevExpress.XtraTreeList.Columns.TreeListColumn columnName;

      private bool                           drivesHaveBeenLoaded;

      private ImageList                      imageList;

      private ILocalization                  localization;

      private CursorStack cursorStack;

      #endregion

      #region Constructors and Destructors

      /// <summary>
      ///   Initializes a new instance of the <see cref = "FileExplorer" /> class.
      /// </summary>
      /// <param name="localization">
      /// The localization.
      /// </param>
      /// <param name="buttonImages">
      /// The button images.
      /// </param>
      public FileExplorer(ILocalization localization, IButtonImages buttonImages)
      {
         // These defaults show all files and every drive type except RAM drives. The flags are
         // read whenever a node loads children, so later changes affect only nodes expanded
         // afterwards.
         this.localization = localization;
         this.buttonImages = buttonImages;

         this.FileMask = "*";
         this.ShowFixedDrives = true;
         this.ShowNetworkedDrives = true;
         this.ShowRemovableDrives = true;
         this.ShowCDRomDrives = true;
         this.ShowRamDrives = false;
         this.ShowFiles = true;
         this.ShowHiddenDirectories = true; 
      }

      #endregion

      #region Public Properties

      /// <summary>
      ///   Gets the explorer tree.
      /// </summary>
      public TreeList ExplorerTree { get; private set; }

      /// <summary>
      /// Gets or sets the file mask.
      /// </summary>
      public string FileMask { get; set; }

      #region Public Properties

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

      #endregion

      #region Public Methods and Operators

      /// <summary>
      /// Initialize the explorer tree.
      /// </summary>
      /// <param name="explorerTree">
      /// The explorer tree.
      /// </param>
      /// <param name="cursorStack">
      /// The cursor stack to use for waiting.
      /// </param>
      public void Inititalize(TreeList explorerTree, CursorStack cursorStack)
      {
         // cursorStack may be null; the expand handlers then skip the wait cursor.
         GuardAgainst.ArgumentIsNull(explorerTree, "explorerTree");
        
         // The tree must be assigned first, because InitializeColumns adds its columns to
         // ExplorerTree.
         this.ExplorerTree = explorerTree;
         this.cursorStack  = cursorStack;

         this.InitializeColumns();
         // The order in which images are added fixes the indices used by GetStateImage and
         // SetDriveStateImage.
         this.InitializeImageList();

         // explorerTree
         this.ExplorerTree.BeginInit();
         try
         {
            this.ExplorerTree.Dock = DockStyle.Fill;
            this.ExplorerTree.Name = "explorerTree";
            this.ExplorerTree.OptionsBehavior.Editable       = false;
            this.ExplorerTree.OptionsMenu.EnableColumnMenu   = false;
            this.ExplorerTree.OptionsMenu.EnableFooterMenu   = false;
            this.ExplorerTree.OptionsView.AutoWidth          = true;
            this.ExplorerTree.OptionsView.ShowIndicator      = false;
            this.ExplorerTree.OptionsView.ShowColumns        = false;
            this.ExplorerTree.OptionsView.ShowHorzLines      = false;
            this.ExplorerTree.OptionsView.EnableAppearanceEvenRow = false;
            this.ExplorerTree.OptionsView.ShowVertLines      = false;
            this.ExplorerTree.StateImageList                 = this.imageList;

            this.ExplorerTree.GetStateImage += this.explorerTree_GetStateImage;

            // These virtual-mode handlers must be attached before DataSource is set below. Any
            // non-null object serves as the root, and the first child request for it returns the
            // drive list.
            this.ExplorerTree.VirtualTreeGetChildNodes += this.explorerTree_VirtualTreeGetChildNodes;
            this.ExplorerTree.VirtualTreeGetCellValue += this.explorerTree_VirtualTreeGetCellValue;

            this.ExplorerTree.BeforeExpand += this.ExplorerTree_BeforeExpand;
            this.ExplorerTree.AfterExpand += this.ExplorerTree_AfterExpand;

            // Load the root of the tress
            this.ExplorerTree.DataSource = new object();
         }
         finally
         {
            // EndInit runs in finally, so the tree leaves init state even if setup throws.
            this.ExplorerTree.EndInit();
         }
      }

      void ExplorerTree_AfterExpand(object sender, NodeEventArgs e)
      {
         if (this.cursorStack != null)
         {
            this.cursorStack.Pop();
         }
      }

      /// <summary>
      /// This pushes the wait cursor for the time child nodes load. AfterExpand pops it, keeping
      /// the stack balanced per expansion.
      /// </summary>
      void ExplorerTree_BeforeExpand(object sender, BeforeExpandEventArgs e)
      {
         if (this.cursorStack != null)
         {
            this.cursorStack.PushWait();
         }
      }

      private void explorerTree_GetStateImage(object sender, GetStateImageEventArgs e)
      {
         // The hidden Data column holds the full path for every node, such as a drive name or a
         // folder or file FullName.
         string path = e.Node.GetValue("Data").ToString();

         if (SystemIOHelper.IsDrive( path ))
         {
            this.SetDriveStateImage( SystemIOHelper.GetDriveInfo(path), e);
         }
         else
         {
            var dir = new DirectoryInfo(path);
            if (SystemIOHelper.IsFile(dir))
            {
               // Index 2 is FileValid.
               e.NodeImageIndex = 2;
            }
            else
            {
               // Index 1 is OpenFolderValid and index 0 is CloseFolderValid.
               e.NodeImageIndex = e.Node.Expanded ? 1 : 0;
            }
         }
      }

      private void explorerTree_VirtualTreeGetCellValue(
                                                        object sender,
                                                        VirtualTreeGetCellValueInfo e)
      {
         // Nodes are the path strings returned as Children. Drive nodes are DriveInfo.Name values
         // such as "C:\".
         if (SystemIOHelper.IsDrive( ((object)e.Node).ToString()) )
         {
            if (e.Column.FieldName == "Data")
            {
               e.CellData = e.Node;
               return;
            }

            if (e.Column.FieldName == "Name")
            {
               var driveInfo = SystemIOHelper.GetDriveInfo(((object)e.Node).ToString());

               // IsReady is tested first because VolumeLabel throws on a drive that is not ready.
               // Unready or unlabelled drives show the raw name, e.g. "C:\".
               if (!driveInfo.IsReady ||
                   string.IsNullOrEmpty(driveInfo.VolumeLabel))
               {
                  e.CellData = driveInfo.Name; // return all "noname" drives as [C:]
                  return;
               }

               // For example, label "System" and name "C:\" give "System (C:)".
               string driveName = driveInfo.Name.EndsWith(@"\") ? 
                                     driveInfo.Name.Remove(driveInfo.Name.Length -
                                     1) : driveInfo.Name; // remove '\' if any (from c:\ to c:)
               e.CellData = string.Format("{0} ({1})", driveInfo.VolumeLabel, driveName);
            }

         }
         else // it should be a directory or file
         {
            // DirectoryInfo is used for file paths too; Name gives the last segment and FullName
            // the full path.
            var directory = new DirectoryInfo(e.Node.ToString());

            if (e.Column.FieldName == "Name")
            {
               e.CellData = directory.Name;
               return;
            }

            if (e.Column.FieldName == "Data")
            {
               e.CellData = directory.FullName;
            }
         }
      }

      private void explorerTree_VirtualTreeGetChildNodes(
                                                         object sender,
                                                         VirtualTreeGetChildNodesInfo e)
      {
         // The first request is for the root object and returns the drives. The flag never resets,
         // so the drive list and drive filters are read only once, and only drives ready at that
         // moment appear.
         if (!this.drivesHaveBeenLoaded)
         {
            var drives = DriveInfo.GetDrives().
                        Where(i => i.IsReady && ShowDrive(i.DriveType)).Select(i => i.Name);

            e.Children = drives.ToArray();
            this.drivesHaveBeenLoaded = true;
            return;
         }

         try
         {
            var dir = (string)e.Node;


            // Files and paths that no longer exist get no children.
            if (Directory.Exists(dir)) // only do this if this is a folder
            {
               var dirInfo = new DirectoryInfo(dir);

               // Get all valid directories
               var directories = from directory in dirInfo.GetDirectories(
                                                                          "*", 
                                                                          SearchOption.TopDirectoryOnly)
                                 where this.ValidDirectory(directory)
                                 select directory.FullName;

               var files = this.ShowFiles ? this.GetFileList(dir) : new System.Collections.Generic.List<string>();

               // Folders come first, then files. With 2 folders and 3 files, the array holds 5
               // entries and the files start at index 2.
               var list = new string[directories.Count() + files.Count()];
               directories.ToArray().CopyTo(list, 0);
               files.ToArray().CopyTo(list, directories.Count());
               
               e.Children = list;


            }
            else
            {
               e.Children = new object[] { };
            }
         }
         catch
         {
            // Any failure, such as denied access or a removed drive, shows the node as empty
            // instead of raising an error in the tree.
            e.Children = new object[] { };
         }
      }

      /// <summary>
      /// Get a list of the files that are valid.
      /// </summary>
      /// <param name="path">
      /// The path.
      /// </param>
      /// <returns>
      /// </returns>
      private System.Collections.Generic.List<string> GetFileList(string path)
      {
         // Get all valid files
         var files = new System.Collections.Generic.List<string>();
         // For example, "*.txt;*.csv" runs two searches. Empty entries are dropped, so "" or ";"
         // lists no files. A file that matches two masks is listed twice.
         var masks = this.FileMask.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

         foreach (var mask in masks)
         {
            var fileList = from file in new DirectoryInfo(path).GetFiles(mask, SearchOption.TopDirectoryOnly)
                           where this.ValidFile(file)
                           select file.FullName;

            files.AddRange(fileList);
         }
      
         return files;
      }


      /// <summary>
      /// The field names "Name" and "Data" must match the strings checked in the cell handler and
      /// read by GetValue("Data").
      /// </summary>
      private void InitializeColumns()
      {
         this.columnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
         this.columnName.Caption = "Name";
         this.columnName.FieldName = "Name";
         this.columnName.Name = "Name";
         this.columnName.Visible = true;
         this.columnName.VisibleIndex = 0;

         this.columnData = new DevExpress.XtraTreeList.Columns.TreeListColumn();
         this.columnData.Caption = "Data";
         this.columnData.FieldName = "Data";
         this.columnData.Name = "Data";
         this.columnData.Visible = false;
         // Data stays hidden; it only carries the path.
         this.columnData.VisibleIndex = -1;

         this.ExplorerTree.Columns.AddRange(new[] { this.columnData, this.columnName });
      }

      /// <summary>
      /// The initialize image list.
      /// </summary>
      private void InitializeImageList()
      {
         // Indices follow insertion order: 0 CloseFolderValid, 1 OpenFolderValid, 2 FileValid, 3
         // FixedDriveValid, 4 FixedDriveSystem, 5 CDRomValid, 6 CDRomInvalid, 7
         // NetworkedDriveUnavailable.
         this.imageList = new ImageList();
         this.imageList.Images.Add(
                                   "CloseFolderValid", 
                                   this.buttonImages.GetImage("5C174D5F4AE917BD2DDE5AF0613879F6", ButtonImageSize.Small));
         this.imageList.Images.Add(
                                   "OpenFolderValid", 
                                   this.buttonImages.GetImage("5C314A73E2C6B8619323AA92E4FB991D", ButtonImageSize.Small));
         this.imageList.Images.Add(
                                   "FileValid", 
                                   this.buttonImages.GetImage("8E27EF8B4B15EC40F6918E69A25B7B1C", ButtonImageSize.Small));
         this.imageList.Images.Add(
                                   "FixedDriveValid", 
                                   this.buttonImages.GetImage("FDE8F58CD02DF34E819B98BEC8F0A256", ButtonImageSize.Small));
         this.imageList.Images.Add(
                                   "FixedDriveSystem", 
                                   this.buttonImages.GetImage("FDE8F58CD02DF34E819B98BEC8F0A256", "FixedDriveSystem", OverlayPosition.BottomRight, ButtonImageSize.Small));
         this.imageList.Images.Add(
                                   "CDRomValid", 
                                   this.buttonImages.GetImage("527671C82505FC2B8067254C9524C411", "ArrowValidBlue", OverlayPosition.BottomRight, ButtonImageSize.Small));
         this.imageList.Images.Add(
                                   "CDRomInvalid", 
                                   this.buttonImages.GetImage("527671C82505FC2B8067254C9524C411", "RemoveRedFrame", OverlayPosition.BottomRight, ButtonImageSize.Small));
         this.imageList.Images.Add( "NetworkedDriveUnavailable", this.buttonImages.GetImage("C072830788AB98016527D4F35679D8D6", ButtonImageSize.Small));
      }

      /// <summary>
      /// The set drive state image.
      /// </summary>
      /// <param name="driveInfo">
      /// The drive info.
      /// </param>
      /// <param name="e">
      /// The e.
      /// </param>
      private void SetDriveStateImage(DriveInfo driveInfo, GetStateImageEventArgs e)
      {
         // Check to see if this is the system drive
         if (SystemIOHelper.GetSystemDirectory().StartsWith(driveInfo.Name))
         {
            // The system drive check takes precedence over drive type. For example, "C:\" prefixes
            // "C:\Windows\system32" and so gets index 4.
            e.NodeImageIndex = 4; // it's a fixed.system drive (where os is installed)
         }
         else
         {
            switch (driveInfo.DriveType)
            {
               case DriveType.Removable:
                  e.NodeImageIndex = 6;
                  break;
               case DriveType.Fixed:
                  e.NodeImageIndex = 3;
                  break;
               case DriveType.Network:
                  e.NodeImageIndex = 7;
                  break;
               case DriveType.CDRom:
                  e.NodeImageIndex = 5;
                  break;
               case DriveType.Unknown:
               case DriveType.Ram:
               default:
                 // -1 means the node gets no state image.
                 e.NodeImageIndex = -1;
                  break;
            }
         }
      }

      /// <summary>
      /// The show drive.
      /// </summary>
      /// <param name="driveType">
      /// The drive type.
      /// </param>
      /// <returns>
      /// The <see cref="bool"/>.
      /// </returns>
      private bool ShowDrive(DriveType driveType)
      {
         // First check to see if we can show the drive.
         bool showDrive = true;

         // Each flag excludes only its own type. Unknown and NoRootDirectory drives always pass
         // this filter.
         if (!this.ShowFixedDrives && driveType == DriveType.Fixed)
         {
            showDrive = false;
         }

         if (!this.ShowCDRomDrives && driveType == DriveType.CDRom)
         {
            showDrive = false;
         }

         if (!this.ShowNetworkedDrives && driveType == DriveType.Network)
         {
            showDrive = false;
         }

         if (!this.ShowRemovableDrives && driveType == DriveType.Removable)
         {
            showDrive = false;
         }

         if (!this.ShowRamDrives && driveType == DriveType.Ram)
         {
            showDrive = false;
         }


         return showDrive;
      }

      /// <summary>
      /// Check to see if a directory is valid.
      /// </summary>
      /// <param name="directory">
      /// The directory.
      /// </param>
      /// <returns>
      /// </returns>
      private bool ValidDirectory(DirectoryInfo directory)
      {
         // Only the Hidden attribute is checked for folders, so system folders are listed.
         if (this.ShowHiddenDirectories == false)
         {
            return (directory.Attributes & FileAttributes.Hidden) == 0;
         }

         return true;
      }

      /// <summary>
      /// Valid the file.
      /// </summary>
      /// <param name="file">
      /// The file.
      /// </param>
      /// <returns>
      /// </returns>
      private bool ValidFile(FileInfo file)
      {
         // Files are filtered regardless of ShowHiddenDirectories: hidden or system files are
         // never listed.
         if ((file.Attributes & FileAttributes.Hidden) == 0 && 
             (file.Attributes & FileAttributes.System) == 0)
         {
            return true;
         }

         return false;
      }


      #endregion
   }
}
