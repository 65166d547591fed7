/*
 * Declares the string keys that name button images and overlay images, and an attribute that
 * describes an image built from two others. ButtonImageConstants and ButtonOverlayConstants each
 * carry their own marker attribute. Most image keys read "Image.Common." plus the field name, and
 * overlay keys read "Overlay.Common." plus the field name. Fields tagged AreCombinedImages name a
 * base image key, an overlay key and an OverlayPosition as literal strings copied from values
 * declared in the two classes, so a key and every literal that repeats it must change together.
 * ButtonImagesException is a message-only exception type for this area.
 */
using System;

namespace DorsaVo.Common.Interface
{
	/// <summary>
	/// Every member is a const string, so its value is compiled into each assembly that uses it;
	/// changing a key means rebuilding those callers too.
	/// </summary>
	[ButtonImageConstantsAttribute]
	public class ButtonImageConstants
	{
		/// <summary>
		/// InvalidImage is the only field in either class that carries IgnoreButtonImage.
		/// </summary>
		[IgnoreButtonImage]
		public const string InvalidImage = "Image.Common.Invalid";
		/// <summary>
		/// For most keys the last segment equals the field name, so Alpha maps to
		/// "Image.Common.Alpha"; the product keys and TDL below are the exceptions.
		/// </summary>
		public const string Alpha = "Image.Common.Alpha";
		public const string About = "Image.Common.About";
		/// <summary>
		/// Of the Arrow image keys, only the four north-east and south-west ones have overlay keys
		/// with the same names; the Down, Left, Right, Up and Nav arrows exist only as full images.
		/// </summary>
		public const string ArrowBlueDown = "Image.Common.ArrowBlueDown";
		public const string ArrowBlueLeft = "Image.Common.ArrowBlueLeft";
		public const string ArrowBlueNavDown = "Image.Common.ArrowBlueNavDown";
		public const string ArrowBlueNavLeft = "Image.Common.ArrowBlueNavLeft";
		public const string ArrowBlueNavRight = "Image.Common.ArrowBlueNavRight";
		public const string ArrowBlueNavUp = "Image.Common.ArrowBlueNavUp";
		public const string ArrowBlueNorthEast = "Image.Common.ArrowBlueNorthEast";
		public const string ArrowBlueRight = "Image.Common.ArrowBlueRight";
		public const string ArrowBlueUp = "Image.Common.ArrowBlueUp";
		public const string ArrowBlueSmallNavLeft = "Image.Common.ArrowBlueSmallNavLeft";
		public const string ArrowBlueSmallNavRight = "Image.Common.ArrowBlueSmallNavRight";
		public const string ArrowBlueSouthWest = "Image.Common.ArrowBlueSouthWest";
		public const string ArrowYellowNorthEast = "Image.Common.ArrowYellowNorthEast";
		public const string ArrowYellowSouthWest = "Image.Common.ArrowYellowSouthWest";
		public const string Badge = "Image.Common.Badge";
		public const string BallGray = "Image.Common.BallGray";
		public const string BallGreen = "Image.Common.BallGreen";
		public const string BallRed = "Image.Common.BallRed";
		public const string BestFit = "Image.Common.BestFit";
		public const string BookBlue = "Image.Common.BookBlue";
		public const string BugGreen = "Image.Common.BugGreen";
		public const string BugRed = "Image.Common.BugRed";
		public const string BugYellow = "Image.Common.BugYellow";
		public const string CadDrawing = "Image.Common.CadDrawing";
		public const string CadSelect = "Image.Common.CadSelect";
		public const string CadSelectAll = "Image.Common.CadSelectAll";
		public const string Calendar31 = "Image.Common.Calendar31";
		public const string CD = "Image.Common.CD";
		public const string Check = "Image.Commoon.Check";
		public const string Clock = "Image.Common.Clock";
		public const string Colors = "Image.Common.Colors";
		public const string Copy = "Image.Common.Copy";
		public const string Cut = "Image.Common.Cut";
		public const string Data = "Image.Common.Data";
		/// <summary>
		/// DatabaseBackup has its own key, separate from its base "Image.Common.Data"; the
		/// attribute pairs that base with the ArrowBlueNorthEast overlay in the upper-right corner.
		/// The second argument must be the Overlay.Common key, not the Image.Common key of the same
		/// name.
		/// </summary>
		[AreCombinedImages("Image.Common.Data", "Overlay.Common.ArrowBlueNorthEast", OverlayPosition.UpperRight)]
		public const string DatabaseBackup = "Image.Common.DatabaseBackup";
		/// <summary>
		/// Same base as DatabaseBackup, but with the yellow south-west arrow overlay; these two are
		/// the only combinations here placed at UpperRight, and all the others use Default.
		/// </summary>
		[AreCombinedImages("Image.Common.Data", "Overlay.Common.ArrowYellowSouthWest", OverlayPosition.UpperRight)]
		public const string DatabaseRestore = "Image.Common.DatabaseRestore";
		public const string DataEntry = "Image.Common.DataEntry";
		public const string Delete = "Image.Common.Delete";
		public const string Document = "Image.Common.Document";
		public const string DoubleLeftArrowBlue = "Image.Common.DoubleLeftArrowBlue";
		public const string DoubleRightArrowBlue = "Image.Common.DoubleRightArrowBlue";
		public const string Down = "Image.Common.Down";
		public const string Duplicate = "Image.Common.Duplicate";
		public const string Edit = "Image.Common.Edit";
		public const string ElbowDuct = "Image.Common.ElbowDuct";
		public const string ElbowPipe = "Image.Common.ElbowPipe";
		public const string Ellipsis = "Image.Common.Ellipsis";
		public const string Empty = "Image.Common.Empty";
		public const string Error = "Image.Common.Error";
		public const string Exit = "Image.Common.Exit";
		public const string Export = "Image.Common.Export";
		public const string Factory = "Image.Common.Factory";
		public const string Filter = "Image.Common.Filter";
		public const string Floppy = "Image.Common.Floppy";
		public const string FolderClosed = "Image.Common.FolderClosed";
		public const string FolderOpen = "Image.Common.FolderOpen";
		public const string Gear = "Image.Common.Gear";
		public const string Go = "Image.Common.Go";
		public const string Grid = "Image.Common.Grid";
		public const string Hand = "Image.Common.Hand";
		public const string HandOver = "Image.Common.HandOver";
		public const string HardDrive = "Image.Common.HardDrive";
		public const string Help = "Image.Common.Help";
		public const string Home = "Image.Common.Home";
		public const string Import = "Image.Common.Import";
		public const string InBox = "Image.Common.InBox";
		public const string Information = "Image.Common.Information";
		public const string Insulation = "Image.Common.Insulation";
		public const string InsulationOff = "Image.Common.InsulationOff";
		public const string InsulationOn = "Image.Common.InsulationOn";
		public const string Key = "Image.Common.Key";
		public const string Layering = "Image.Common.Layering";
		public const string License = "Image.Common.License";
		public const string Lock = "Image.Common.Lock";
		public const string LockOpen = "Image.Common.LockOpen";
		public const string Mail = "Image.Common.Mail";
		public const string Minus = "Image.Common.Minus";
		public const string NetworkDrive = "Image.Common.NetworkDrive";
		public const string No = "Image.Common.No";
		public const string No2 = "Image.Common.No2";
		public const string Node = "Image.Common.Node";
		public const string Paste = "Image.Common.Paste";
		public const string Pencil = "Image.Common.Pencil";
		public const string People = "Image.Common.People";
		public const string Photo = "Image.Common.Photo";
		public const string Plug = "Image.Common.Plug";
		public const string Plus = "Image.Common.Plus";
		public const string Pointer = "Image.Common.Pointer";
		public const string Print = "Image.Common.Print";
		/// <summary>
		/// Print base with the Search overlay; the literal base key repeats the Print constant just
		/// above.
		/// </summary>
		[AreCombinedImages("Image.Common.Print", "Overlay.Common.Search", OverlayPosition.Default)]
		public const string PrintPreview = "Image.Common.PrintPreview";
		/// <summary>
		/// Shares the Print base with PrintPreview and differs from it only in its overlay, Go.
		/// </summary>
		[AreCombinedImages("Image.Common.Print", "Overlay.Common.Go", OverlayPosition.Default)]
		public const string PrintQuick = "Image.Common.PrintQuick";
		/// <summary>
		/// Product keys add a fourth segment, so each field name here is "Product" joined to the
		/// last key segment without the dot.
		/// </summary>
		public const string ProductABMC = "Image.Common.Product.ABMC";
		public const string ProductABSM = "Image.Common.Product.ABSM";
		public const string ProductAllTrak = "Image.Common.Product.AllTrak";
		/// <summary>
		/// The base is the first product key in this group, in the four-segment product form, and
		/// the overlay is ButtonOverlayConstants.ElbowDuct at the default position.
		/// </summary>
		[AreCombinedImages("Image.Common.Product.ABMC", "Overlay.Common.ElbowDuct", OverlayPosition.Default)]
		public const string ProductAutobidCombo = "Image.Common.Product.AutobidCombo";
		public const string ProductDD3D = "Image.Common.Product.DD3D";
		/// <summary>
		/// TDL's key has five segments and does not contain the field name, so find it by its
		/// value.
		/// </summary>
		public const string TDL = "Image.Common.Product.DesignLink.Duct";
		public const string ProductPD3D = "Image.Common.Product.PD3D";
		public const string ProductQuickLink = "Image.Common.Product.QuickLink";
		public const string Question = "Image.Common.Question";
		public const string RefreshBlue = "Image.Common.RefreshBlue";
		public const string RefreshGreen = "Image.Common.RefreshGreen";
		public const string RefreshRed = "Image.Common.RefreshRed";
		public const string RemovableDrive = "Image.Common.RemovableDrive";
		public const string Report = "Image.Common.Report";
		public const string Required = "Image.Common.Required";
		public const string RightArrow = "Image.Common.RightArrow";
		public const string Save = "Image.Common.Save";
		public const string Scale = "Image.Common.Scale";
		public const string Search = "Image.Common.Search";
		public const string Skins = "Image.Common.Skins";
		public const string Software = "Image.Common.Software";
		public const string Sparkle = "Image.Common.Sparkle";
		public const string Star = "Image.Common.Star";
		public const string TechSupport = "Image.Common.TechSupport";
		public const string TextBox = "Image.Common.TextBox";
		public const string Toolbox = "Image.Common.Toolbox";
		public const string Tree = "Image.Common.Tree";
		public const string Brimeto = "Image.Common.Brimeto";
		/// <summary>
		/// The base is Brimeto with the Star overlay at the default position. Keep the literal in
		/// step with the Brimeto constant.
		/// </summary>
		[AreCombinedImages("Image.Common.Brimeto", "Overlay.Common.Star", OverlayPosition.Default)]
		public const string BrimetoResources = "Image.Common.BrimetoResources";
		public const string UndoBlue = "Image.Common.UndoBlue";
		public const string UndoGreen = "Image.Common.UndoGreen";
		public const string Up = "Image.Common.Up";
		public const string User = "Image.Common.User";
		/// <summary>
		/// User2, like No2, is a separate key from its unnumbered partner, and both have overlay
		/// keys with the same names; the trailing 2 is part of the key text.
		/// </summary>
		public const string User2 = "Image.Common.User2";
		public const string Warning = "Image.Common.Warning";
		public const string Window = "Image.Common.Window";
		public const string WindowBlack = "Image.Common.WindowBlack";
		public const string WindowsFlag = "Image.Common.WindowsFlag";
	}

	/// <summary>
	/// Every field name here also names a field in ButtonImageConstants, and each key is
	/// "Overlay.Common." plus the field name. The reverse does not hold: About, Copy and Cut, for
	/// example, have no overlay key.
	/// </summary>
	[ButtonOverlayConstantsAttribute]
	public class ButtonOverlayConstants
	{
		public const string Alpha = "Overlay.Common.Alpha";
		public const string ArrowBlueNorthEast = "Overlay.Common.ArrowBlueNorthEast";
		public const string ArrowBlueSouthWest = "Overlay.Common.ArrowBlueSouthWest";
		public const string ArrowYellowNorthEast = "Overlay.Common.ArrowYellowNorthEast";
		public const string ArrowYellowSouthWest = "Overlay.Common.ArrowYellowSouthWest";
		public const string Badge = "Overlay.Common.Badge";
		public const string BallRed = "Overlay.Common.BallRed";
		public const string BestFit = "Overlay.Common.BestFit";
		public const string BugGreen = "Overlay.Common.BugGreen";
		public const string BugRed = "Overlay.Common.BugRed";
		public const string BugYellow = "Overlay.Common.BugYellow";
		public const string CadDrawing = "Overlay.Common.CadDrawing";
		public const string Calendar31 = "Overlay.Common.Calendar31";
		public const string CD = "Overlay.Common.CD";
		public const string Check = "Overlay.Common.Check";
		public const string Clock = "Overlay.Common.Clock";
		public const string Colors = "Overlay.Common.Colors";
		public const string Data = "Overlay.Common.Data";
		public const string DataEntry = "Overlay.Common.DataEntry";
		public const string Delete = "Overlay.Common.Delete";
		public const string Document = "Overlay.Common.Document";
		public const string DoubleLeftArrowBlue = "Overlay.Common.DoubleLeftArrowBlue";
		public const string DoubleRightArrowBlue = "Overlay.Common.DoubleRightArrowBlue";
		public const string Down = "Overlay.Common.Down";
		public const string Duplicate = "Overlay.Common.Duplicate";
		public const string ElbowDuct = "Overlay.Common.ElbowDuct";
		public const string ElbowPipe = "Overlay.Common.ElbowPipe";
		public const string Ellipsis = "Overlay.Common.Ellipsis";
		public const string Error = "Overlay.Common.Error";
		public const string Export = "Overlay.Common.Export";
		public const string Filter = "Overlay.Common.Filter";
		public const string Floppy = "Overlay.Common.Floppy";
		public const string FolderClosed = "Overlay.Common.FolderClosed";
		public const string FolderOpen = "Overlay.Common.FolderOpen";
		public const string Gear = "Overlay.Common.Gear";
		public const string Go = "Overlay.Common.Go";
		public const string Grid = "Overlay.Common.Grid";
		public const string Hand = "Overlay.Common.Hand";
		public const string Home = "Overlay.Common.Home";
		public const string Import = "Overlay.Common.Import";
		public const string InBox = "Overlay.Common.InBox";
		public const string Information = "Overlay.Common.Information";
		public const string Key = "Overlay.Common.Key";
		public const string Layering = "Overlay.Common.Layering";
		public const string License = "Overlay.Common.License";
		public const string Lock = "Overlay.Common.Lock";
		public const string LockOpen = "Overlay.Common.LockOpen";
		public const string Mail = "Overlay.Common.Mail";
		public const string Minus = "Overlay.Common.Minus";
		public const string No = "Overlay.Common.No";
		public const string No2 = "Overlay.Common.No2";
		public const string Pencil = "Overlay.Common.Pencil";
		public const string People = "Overlay.Common.People";
		public const string Photo = "Overlay.Common.Photo";
		public const string Plus = "Overlay.Common.Plus";
		public const string Pointer = "Overlay.Common.Pointer";
		public const string Print = "Overlay.Common.Print";
		public const string Question = "Overlay.Common.Question";
		public const string RefreshBlue = "Overlay.Common.RefreshBlue";
		public const string RefreshGreen = "Overlay.Common.RefreshGreen";
		public const string RefreshRed = "Overlay.Common.RefreshRed";
		public const string Report = "Overlay.Common.Report";
		public const string Required = "Overlay.Common.Required";
		public const string Save = "Overlay.Common.Save";
		public const string Scale = "Overlay.Common.Scale";
		/// <summary>
		/// Search, Go, ElbowDuct, Star and the ArrowBlueNorthEast and ArrowYellowSouthWest overlays
		/// are the keys that AreCombinedImages arguments repeat as literals, so renaming any of
		/// them also means editing those arguments.
		/// </summary>
		public const string Search = "Overlay.Common.Search";
		public const string Sparkle = "Overlay.Common.Sparkle";
		public const string Star = "Overlay.Common.Star";
		public const string Tree = "Overlay.Common.Tree";
		public const string UndoBlue = "Overlay.Common.UndoBlue";
		public const string UndoGreen = "Overlay.Common.UndoGreen";
		public const string Up = "Overlay.Common.Up";
		public const string User = "Overlay.Common.User";
		public const string User2 = "Overlay.Common.User2";
		public const string Warning = "Overlay.Common.Warning";
		public const string Window = "Overlay.Common.Window";
		public const string WindowBlack = "Overlay.Common.WindowBlack";
		public const string WindowsFlag = "Overlay.Common.WindowsFlag";
	}

	/// <summary>
	/// Declares only the message constructor, so each throw site must supply text, and
	/// InnerException stays null.
	/// </summary>
	public class ButtonImagesException : Exception
	{
		public ButtonImagesException(string message) : base(message) { }
	}

	/// <summary>
	/// Limited to fields, and with AllowMultiple left at its default of false a field can carry at
	/// most one combination.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class AreCombinedImagesAttribute : Attribute
	{
		/// <summary>
		/// Stores the three arguments as given and does not check that the keys exist in either
		/// constants class.
		/// </summary>
		public AreCombinedImagesAttribute(string baseImage, string overlayImage, OverlayPosition position)
		{
			BaseImage = baseImage;
			OverlayImage = overlayImage;
			Position = position;
		}

		/// <summary>
		/// The setters are public, so a usage site may also set these properties as named
		/// arguments.
		/// </summary>
		public string BaseImage { get; set; }
		public string OverlayImage { get; set; }
		/// <summary>
		/// The positions used in this file are UpperRight and Default.
		/// </summary>
		public OverlayPosition Position { get; set; }
	}
}
