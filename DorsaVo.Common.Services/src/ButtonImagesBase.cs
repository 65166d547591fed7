/*
 * Keeps two named caches of button images, one for base images and one for overlays, each entry
 * holding one picture per size, and serves them to callers and to UI controls. Subclasses supply
 * the resource lookups through the abstract name-based overloads, and AddImagesFromType reflects
 * over classes of string constants to register images, their overlays and pre-combined images in
 * one pass. Lookups of an unknown name fall back to a not-found image registered by the
 * constructor. Overlay composition always draws onto a clone, so cached images are never altered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services.Properties;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Extensions;

// ReSharper disable once CheckNamespace
namespace DorsaVo.Common.Services
{
    /// <summary>
    /// Class used to manage a persistent set of different sized button images
    /// associated with names and batches of images
    /// </summary>
    public abstract class ButtonImagesBase : IButtonImages
    {
        /// <summary>
        /// Private cache key for the fallback image. GetCachedImage relies on it to end the
        /// fallback chain when the fallback itself is missing.
        /// </summary>
        private const string imageNotfound = "ImageNotFound";
        protected ILocalization localization;
        protected ILogger logger;
        /// <summary>
        /// Lazy snapshot of the image cache keys, built on the first read of ImageNames.
        /// </summary>
        private List<string> imageNames;
        private List<string> overlayNames;

        /// <summary>
        /// Maps a registered image name to its set of sizes. The first registration of a name wins;
        /// later AddImage calls with the same name are ignored.
        /// </summary>
        private readonly Dictionary<string, ButtonImageSet> imageCache =
            new Dictionary<string, ButtonImageSet>();

        /// <summary>
        /// Overlays, keyed by the overlay constant's value. Unlike imageCache, a duplicate name
        /// makes Dictionary.Add throw.
        /// </summary>
        private readonly Dictionary<string, ButtonImageSet> overlayCache =
    new Dictionary<string, ButtonImageSet>();

        /// <summary>
        /// State of each overlay constant while AddImagesFromType runs; only NotMissing counts as
        /// resolved.
        /// </summary>
        private enum OverlayMissing
        {
            NotMissing,
            NoMiniImage,
            NoAssociatedImage
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonImagesBase"/> class.
        /// </summary>
        /// <param name="localization">The localization.</param>
        /// <param name="logger">The logger.</param>
        public ButtonImagesBase(ILocalization localization, ILogger logger)
        {
            this.localization = localization;
            this.logger = logger;
            imageNames = null;
            overlayNames = null;
            // Registers the fallback set with all four sizes, so that GetCachedImage has something
            // to return for unknown names from the start.
            this.AddImage(imageNotfound,
                          Common.Services.Properties.Resources.ImageNotFound64,
                          Common.Services.Properties.Resources.ImageNotFound32,
                          Common.Services.Properties.Resources.ImageNotFound16,
                          Common.Services.Properties.Resources.ImageNotFound10);
        }

        #region IButtonImages

        /// <summary>
        /// Adds images from a class containing string constants that represent the names of buttons
        /// each of which has image resources associated with all sizes (Large.Name, Medium.Name, Small.Name).
        /// </summary>
        /// <param name="imageType">Type of the image.</param>
        /// <param name="overlayType">overlay type</param>
        /// <param name="baseName">baseName</param>
        /// <param name="callingType">Type of the calling.</param>
        public void AddImagesFromType(Type imageType, Type overlayType, string baseName, Type callingType)
        {
            // Builds the format strings passed later to string.Format together with a resource
            // name and a size suffix.
            var imageFormat = string.Format("{0}.{1}", baseName, "ImageResourceNameFormat");
            var overlayFormat = string.Format("{0}.{1}", baseName, "OverlayResourceNameFormat");
            // Every overlay constant starts out as NoAssociatedImage and must be matched by an
            // image field of the same field name before EnsureAllOverlaysAreResolved runs.
            var overlayMissingForImage = GetOverlayNames(overlayType);
            // Plain images are the public const fields carrying neither the combined-image nor the
            // ignore attribute. Combined fields are handled in the second pass below.
            var constants = imageType.GetFields(BindingFlags.Public | BindingFlags.Static)
                                     .Where(field => field.IsLiteral &&
                                                     field.GetFirstCustomAttribute<AreCombinedImagesAttribute>() == null &&
                                                     field.GetFirstCustomAttribute<IgnoreButtonImageAttribute>() == null);
            foreach (var fieldInfo in constants)
            {
                // The constant's value becomes the cache key, while the field name is used to
                // build resource names and to match overlays.
                var cachedName = fieldInfo.GetValue(null).ToString();
                var imageName = fieldInfo.Name;
                // Throws ButtonImagesException when the large, medium or small resource is
                // missing, so the lookup on the next line only runs for a registered name.
                AddImageInternal(cachedName, imageName, imageFormat, callingType);
                var buttonImageSet = imageCache[cachedName];
                // Overlays are matched by field name. For example, an image field Save pairs only
                // with an overlay field also named Save, whatever the two constants' values are.
                if (!overlayMissingForImage.Keys.Contains(imageName))
                {
                    // If there is no overlay for this Converted item then don't bother looking
                    continue;
                }
                var overlayField = overlayType.GetFields(BindingFlags.Static | BindingFlags.Public)
                                              .Where(f => f.IsLiteral && f.Name == imageName)
                                              .FirstOrDefault();
                var uniqueOverlayName = overlayField.GetValue(null).ToString();
                if (buttonImageSet.MiniImage == null) // The mini image is only used in the 
                {                                    // NavBarControl State Image Index group.
                    overlayMissingForImage[imageName] = OverlayMissing.NoMiniImage;
                }
                AddOverlayInternal(uniqueOverlayName, imageName, imageFormat, overlayFormat, callingType);
                // Marks the overlay resolved so that the check after the loop does not report it.
                overlayMissingForImage[imageName] = OverlayMissing.NotMissing;
            }
            // Runs only after every image is processed, because any image field may be the one
            // that resolves a given overlay.
            EnsureAllOverlaysAreResolved(overlayMissingForImage);
            #region Add Overlaid Images
            constants = imageType.GetFields(BindingFlags.Public | BindingFlags.Static).Where(field => field.IsLiteral &&
                                                                                                       field.GetFirstCustomAttribute<AreCombinedImagesAttribute>() != null);
            // Combined images are built from names already in the caches, so this pass must follow
            // the plain image pass above.
            foreach (var fieldInfo in constants)
            {
                var imageName = fieldInfo.GetValue(null).ToString();
                var combinedAttribute = fieldInfo.GetFirstCustomAttribute<AreCombinedImagesAttribute>();
                this.AddOverlayedImage(imageName,
                                       combinedAttribute.BaseImage,
                                       combinedAttribute.OverlayImage,
                                       combinedAttribute.Position);
            }
            #endregion
        }

        /// <summary>
        /// Sorts unresolved overlays into two comma-separated lists by state. The NoAssociatedImage
        /// list is checked first, so for A (NoAssociatedImage) and B (NoMiniImage) only "A" is
        /// reported.
        /// </summary>
        private static void EnsureAllOverlaysAreResolved(Dictionary<string, OverlayMissing> overlayNames)
        {
            var missingNames = overlayNames.Keys.Where(n => overlayNames[n] != OverlayMissing.NotMissing);
            if (missingNames.Count() > 0)
            {
                var missingNamesString = string.Empty;
                var missingAssoiations = string.Empty;
                foreach (var name in missingNames)
                {
                    if (overlayNames[name] == OverlayMissing.NoAssociatedImage)
                    {
                        if (missingAssoiations.Length > 0)
                        {
                            missingAssoiations += ",";
                        }
                        missingAssoiations += name;
                        continue;
                    }
                    if (missingNamesString.Length > 0)
                    {
                        missingNamesString += ",";
                    }
                    missingNamesString += name;
                }
                if (missingAssoiations.Length > 0)
                {
                    throw new ButtonImagesException(
                        string.Format("Missing Large, Medium or Small Overlay images for Image '{0}'",
                                      missingAssoiations));
                }
                if (missingNamesString.Length > 0)
                {
                    throw new ButtonImagesException(
                        string.Format("Missing Association between overlay and Image for Overlay '{0}'. This is in the ImageResources.cs file",
                                      missingNamesString));
                }
            }
        }

        /// <summary>
        /// With a null overlay type the dictionary stays empty, so no overlay is required and the
        /// final check passes.
        /// </summary>
        private static Dictionary<string, OverlayMissing> GetOverlayNames(Type overlayType)
        {
            var result = new Dictionary<string, OverlayMissing>();
            if (overlayType != null)
            {
                var constants = overlayType.GetFields(BindingFlags.Public | BindingFlags.Static)
                                     .Where(field => field.IsLiteral);
                var names = constants.Select(field => field.Name);
                foreach (var name in names)
                {
                    result.Add(name, OverlayMissing.NoAssociatedImage);
                }
            }
            return result;
        }

        /// <summary>
        /// Has the subclass load the four sizes, then demands that large, medium and small are
        /// present. The mini image may be absent.
        /// </summary>
        private void AddImageInternal(string cachedName, string imageName, string imageFormat, Type callingType)
        {
            var success = this.AddImage(cachedName,
                                        string.Format(imageFormat, imageName, "_64x64"),
                                        string.Format(imageFormat, imageName, "_32x32"),
                                        string.Format(imageFormat, imageName, "_16x16"),
                                        string.Format(imageFormat, imageName, "_10x10"),
                                        callingType);
            // The indexer throws KeyNotFoundException if the subclass did not add the name to
            // imageCache.
            var imageSet = this.imageCache[cachedName];
            if (imageSet == null || imageSet.LargeImage == null || imageSet.MediumImage == null ||
                imageSet.SmallImage == null)
            {
                throw new ButtonImagesException(string.Format("{0} not found in resources.", cachedName));
            }
        }

        /// <summary>
        /// Resolves a resource name for each of the three overlay sizes, then lets the subclass
        /// load them under cachedName.
        /// </summary>
        private void AddOverlayInternal(string cachedName, string overlayName,
            string imageFormat, string overlayFormat,
            Type callingType)
        {
            // The large overlay comes from a dedicated overlay resource at the "_64x64" suffix if
            // one exists, otherwise from the image resource at "_32x32". Medium and small step
            // down the same way.
            var large =
            GetOverlayImageName(
                overlayName,
                "_32x32",
                "_64x64",
                imageFormat,
                overlayFormat,
                callingType);
            var medium =
            GetOverlayImageName(
                overlayName,
                "_16x16",
                "_32x32",
                imageFormat,
                overlayFormat,
                callingType);
            var small =
            GetOverlayImageName(
                overlayName,
                "_10x10",
                "_16x16",
                imageFormat,
                overlayFormat,
                callingType);
            var success = this.AddOverlay(cachedName, large, medium, small, callingType);
        }

        /// <summary>
        /// Prefers the dedicated overlay resource when ContainsRawImage confirms it exists.
        /// Otherwise it uses the image resource at the smaller size suffix, so a base image can
        /// serve as its own overlay.
        /// </summary>
        private string GetOverlayImageName(string overlayName,
                                           string imageSizeString, string overlaySizeString,
                                           string imageFormat, string overlayFormat,
                                           Type resourceType)
        {
            var rawOverlay = string.Format(overlayFormat, overlayName, overlaySizeString);
            var rawImage = string.Format(imageFormat, overlayName, imageSizeString);
            if (ContainsRawImage(rawOverlay, resourceType))
            {
                return rawOverlay;
            }
            return rawImage;
        }

        public IList<string> ImageNames
        {
            get
            {
                // Built only once: names added to imageCache after the first read do not appear in
                // the returned list.
                if (this.imageNames == null)
                {
                    this.imageNames = new List<string>(this.imageCache.Keys.Select(k => k));
                }
                return this.imageNames;
            }
        }

        public IList<string> OverlayNames
        {
            get
            {
                // Same one-time snapshot as ImageNames, taken from overlayCache.
                if (this.overlayNames == null)
                {
                    this.overlayNames = new List<string>(this.overlayCache.Keys.Select(k => k));
                }
                return this.overlayNames;
            }
        }

        /// <summary>
        /// Writes to both Trace and the logger. It returns true even when the name already existed
        /// and nothing was stored.
        /// </summary>
        public bool AddImage(string name, Image large, Image medium, Image small, Image mini)
        {
            Trace.WriteLine(string.Format("Adding image '{0}'", name));
            logger.Log(string.Format("Adding image '{0}'", name), LoggerLevel.Normal);
            if (!imageCache.ContainsKey(name))
            {
                imageCache.Add(name, new ButtonImageSet(large, medium, small, mini));
            }
            return true;
        }

        public bool AddImage(string name, Image medium, Image small)
        {
            // Passes null as the large image; the null literal binds to the Image overload because
            // medium and small are Images.
            return AddImage(name, null, medium, small);
        }

        public bool AddImage(string name, Image large, Image medium, Image small)
        {
            return this.AddImage(name, large, medium, small, null);
        }

        public bool AddOverlay(string overlayName, Image medium, Image small)
        {
            return AddOverlay(overlayName, null, medium, small);
        }

        public bool AddOverlay(string overlayName, Image large, Image medium, Image small)
        {
            // Stores the overlay with no mini image. Adding an existing overlay name throws
            // ArgumentException from Dictionary.Add.
            this.overlayCache.Add(overlayName, new ButtonImageSet(large, medium, small, null));
            return true;
        }

        public void AddOverlayedImage(string imageName, string baseImageName, string overlayName)
        {
            AddOverlayedImage(imageName, baseImageName, overlayName, OverlayPosition.BottomRight);
        }

        public void AddOverlayedImage(string imageName, string baseImageName,
                                                        string overlayName,
                                                       OverlayPosition overlayPosition)
        {
            // An empty second overlay name makes the six-argument overload skip the second
            // overlay.
            AddOverlayedImage(imageName, baseImageName, overlayName, overlayPosition, string.Empty, OverlayPosition.BottomRight);
        }

        public void AddOverlayedImage(string imageName, string baseImageName,
                                                        string overlayName,
                                                       OverlayPosition overlayPosition,
                                                        string overlayName2,
                                                       OverlayPosition overlayPosition2)
        {
            // Each size is composed separately, with the overlay taken at the size that matches
            // the base image. The result is stored as a new image, and nothing is stored if
            // imageName is already registered.
            var big = GetImage(baseImageName, overlayName, overlayPosition, ButtonImageSize.Big);
            var medium = GetImage(baseImageName, overlayName, overlayPosition, ButtonImageSize.Medium);
            var small = GetImage(baseImageName, overlayName, overlayPosition, ButtonImageSize.Small);
            if (!string.IsNullOrEmpty(overlayName2))
            {
                big = ApplyOverlay(big, GetOverlay(overlayName2, ButtonImageSize.Big), overlayPosition2);
                medium = ApplyOverlay(medium, GetOverlay(overlayName2, ButtonImageSize.Medium), overlayPosition2);
                small = ApplyOverlay(small, GetOverlay(overlayName2, ButtonImageSize.Small), overlayPosition2);
            }
            this.AddImage(imageName, big, medium, small);
        }

        public bool ApplyImageToControl(string imageName, object control)
        {
            return ApplyImageToControl(imageName, string.Empty, control);
        }

        public bool ApplyImageToControl(string imageName, string overlayName, object control)
        {
            return ApplyImageToControl(imageName, overlayName,
                                       OverlayPosition.BottomRight,
                                       control);
        }

        public bool ApplyImageToControl(string imageName, string overlayName,
                                        OverlayPosition overlayPosition,
                                        object control)
        {
            var result = true;
            // Clones both sizes so that overlaying and handing the images to the control cannot
            // touch the cached images.
            var buttonImage = CloneImage(imageName, ButtonImageSize.Medium);
            var glyph = CloneImage(imageName, ButtonImageSize.Big);
            // The big overlay goes onto the big glyph and the medium overlay onto the medium
            // image, keeping the scales matched.
            if (!string.IsNullOrEmpty(overlayName))
            {
                var overlay = GetOverlay(overlayName, ButtonImageSize.Big);
                var overlayM = GetOverlay(overlayName, ButtonImageSize.Medium);
                glyph = ApplyOverlay(glyph, overlay, overlayPosition);
                buttonImage = ApplyOverlay(buttonImage, overlayM, overlayPosition);
            }
            // Dispatch uses the exact runtime type name, so a subclass of a listed control type
            // falls to the else branch and returns false.
            var type = control.GetType().ToString();
            var applyFunctions = new Dictionary<string, int>(7)
                                     {
                                         {"DevExpress.XtraBars.BarSubItem", 0},
                                         {"DevExpress.XtraBars.BarButtonItem", 1},
                                         {"DevExpress.XtraBars.BarDockControl", 2},
                                         {"DevExpress.XtraBars.BarCheckItem", 3},
                                         {"DevExpress.XtraEditors.SimpleButton", 4},
                                         {"DevExpress.XtraNavBar.NavBarItem", 5},
                                         {"DevExpress.XtraBars.Ribbon.RibbonPageGroup", 6}
                                     };
            int index;
            if (applyFunctions.TryGetValue(type, out index))
            {
                switch (index)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        // The four bar types share one handler, because it only needs the Glyph
                        // and ImageLarge properties.
                        result = ApplyImageToBarItem(control, buttonImage, glyph);
                        break;
                    case 4:
                        result = ApplyImageToSimpleButton(control, buttonImage, glyph);
                        break;
                    case 5:
                        result = ApplyImageToNavBarItem(control, buttonImage, glyph);
                        break;
                    case 6:
                        result = ApplyImageToRibbonGroup(control, buttonImage);
                        break;
                }
            }
            else
            {
                result = false;
            }
            // Failures are logged only when extra verbose logging is enabled; the caller still
            // gets false.
            if (!result && logger.IsLoggingEnabled(LoggerLevel.ExtraVerbose))
            {
                logger.Log(string.Format("The image for {0} named '{1}' can't be applied.",control.GetType(),imageName), LoggerLevel.ExtraVerbose);
            }
            return result;
        }

        public Image ApplyOverlay(Image buttonImage, Image overlayImage)
        {
            return ApplyOverlay(buttonImage, overlayImage, OverlayPosition.BottomRight);
        }

        /// <summary>
        /// The overlay size is chosen to match the button image's size.
        /// </summary>
        public Image ApplyOverlay(Image buttonImage, string overlayName)
        {
            GuardAgainst.ArgumentIsNull(overlayName, "overlayName");
            var overlayIcon = GetOverlay(overlayName, buttonImage.GetButtonImageSize());
            // A missing overlay name resolves through GetCachedImage to the not-found image, so
            // null here means the overlay set has no image at this size.
            if (overlayIcon == null)
            {
                logger.Log(string.Format("Could not find iconName '{0}' for overlay.",overlayName), LoggerLevel.ExtraVerbose);
                return buttonImage;
            }
            return ApplyOverlay(buttonImage, overlayIcon);
        }

        public Image ApplyOverlay(Image buttonImage, Image overlayImage, OverlayPosition position)
        {
            GuardAgainst.ArgumentIsNull(buttonImage, "buttonImage");
            GuardAgainst.ArgumentIsNull(overlayImage, "overlayImage");
            // Drawing happens on a clone; the caller's image is left as it was.
            var result = (Image)buttonImage.Clone();
            if (result != null)
            {
                var g = Graphics.FromImage(result);
                var p = GetOverlayPosition(result, overlayImage, position);
                // The overlay is drawn at its own pixel size, not scaled to the base image.
                g.DrawImage(overlayImage, p.X, p.Y, overlayImage.Width, overlayImage.Height);
            }
            return result;
        }

        public bool Contains(string name, ButtonImageSize size)
        {
            ButtonImageSet buttonImageSet = null;
            // True only if the name is registered and its set holds an image at this size.
            if (imageCache.ContainsKey(name) && imageCache.TryGetValue(name, out buttonImageSet) &&
                buttonImageSet != null)
            {
                return buttonImageSet.GetImage(size) != null;
            }
            return false;
        }

        public Image GetImage(string name, ButtonImageSize size)
        {
            // Nothing is a valid request that yields no image rather than the fallback.
            if(size == ButtonImageSize.Nothing)
            {
                return null;
            }
            return GetCachedImage(name, size, imageCache);
        }

        public Image GetImage(string name,
                              string overlayName,
                              ButtonImageSize size)
        {
            Image result;
            if (!string.IsNullOrEmpty(overlayName))
            {
                result = ApplyOverlay(GetImage(name, size), overlayName);
            }
            else
            {
                result = GetImage(name, size);
            }
            return result;
        }

        public Image GetImage(string name,
                              string overlayName,
                              OverlayPosition position,
                              ButtonImageSize size)
        {
            var result = GetImage(name, size);
            if (!string.IsNullOrEmpty(overlayName))
            {
                // The overlay size comes from the base image actually returned, which may be the
                // fallback image for an unknown name.
                var icon = GetOverlay(overlayName, result.GetButtonImageSize());
                result = ApplyOverlay(result, icon, position);
            }
            return result;
        }

        public Image GetOverlay(string overlayName, ButtonImageSize size)
        {
            // Overlays exist at one size per lookup, so All is rejected outright.
            if(size == ButtonImageSize.All)
            {
                throw new ArgumentException("Can't use ButtonImageSie.All with overlays");
            }
            if(size == ButtonImageSize.Nothing)
            {
                return null;
            }
            return GetCachedImage(overlayName, size, overlayCache);
        }

        #endregion

        #region TargetObject Specific Image Application


        private static bool ApplyImageToBarItem(object control, Image mediumGlyph, Image glyph)
        {
            // The medium image goes to Glyph and the big image to ImageLarge; both properties must
            // exist or nothing is set.
            var glyphProperty = control.GetType().GetProperty("Glyph");
            var mediumGlyphProperty = control.GetType().GetProperty("ImageLarge");
            if (glyphProperty != null && mediumGlyphProperty != null)
            {
                glyphProperty.SetValue(control, mediumGlyph, null);
                mediumGlyphProperty.SetValue(control, glyph, null);
                return true;
            }
            return false;
        }

        private static bool ApplyImageToSimpleButton(object control, Image mediumGlyph, Image glyph)
        {
            var glyphProperty = control.GetType().GetProperty("Image");
            if (glyphProperty != null)
            {
                var sizeProperty = control.GetType().GetProperty("ImageSize");
                // Compares the control's ImageSize value with the medium height plus 4. For
                // example, a value of 40 with a 32-pixel medium image (40 > 36) takes the medium
                // image; a value of 30 takes the big one.
                if (sizeProperty != null && (int)sizeProperty.GetValue(control, null) > mediumGlyph.Height + 4)
                {
                    glyphProperty.SetValue(control, mediumGlyph, null);
                }
                else
                {
                    glyphProperty.SetValue(control, glyph, null);
                }

                // This returns true whenever Image exists, even if the control has no
                // ImageSize property.
                return true;
            }
            return false;
        }

        private bool ApplyImageToNavBarItem(object control, Image mediumGlyph, Image glyph)
        {
            var imageProperty = control.GetType().GetProperty("SmallImage");
            var largeImageProperty = control.GetType().GetProperty("LargeImage");
            // Both SmallImage and LargeImage must exist before either is set; otherwise the
            // failure is logged and false returned.
            if (imageProperty != null)
                if (largeImageProperty != null)
                {
                    imageProperty.SetValue(control, mediumGlyph, null);
                    largeImageProperty.SetValue(control, glyph, null);
                    return true;
                }
            logger.Log("Could not set large and small image for NavBarItem", LoggerLevel.ExtraVerbose);
            return false;
        }

        private bool ApplyImageToRibbonGroup(object control, Image mediumGlyph)
        {
            var imageProperty = control.GetType().GetProperty("ImageLarge");
            if (imageProperty != null)
            {
                // Ribbon groups receive only the medium image, through their ImageLarge property.
                imageProperty.SetValue(control, mediumGlyph, null);
                return true;
            }
            logger.Log("Could not set Image for Ribbonpage group", LoggerLevel.ExtraVerbose);
            return false;
        }

        #endregion

        /// <summary>
        /// Returns null rather than a clone when there is no image, so callers must allow for null.
        /// </summary>
        private Image CloneImage(string imageName, ButtonImageSize buttonImageSize)
        {
            var image = this.GetImage(imageName, buttonImageSize);
            if (image == null)
            {
                return null;
            }
            return (Image)image.Clone();
        }

        private Image GetCachedImage(string name, ButtonImageSize size, Dictionary<string, ButtonImageSet> cache)
        {
            ButtonImageSet buttonImageSet = null;
            // A registered set returns its image for the size even when that slot is null; the
            // fallback applies only to unregistered names or null sets.
            if (cache.ContainsKey(name))
            {
                if (cache.TryGetValue(name, out buttonImageSet))
                {
                    if (buttonImageSet != null)
                    {
                        return buttonImageSet.GetImage(size);
                    }
                }
            }
            // Falls back to the not-found image for the same size. The name check stops recursion
            // if the fallback entry itself is missing, which leads to the error log and null
            // below.
            if (buttonImageSet == null && name != ButtonImagesBase.imageNotfound)
            {
                // Requests for the ButtonImages.ImageNotFound name are not logged as misses.
                if (name != ButtonImages.ImageNotFound)
                {
                    logger.Log(string.Format("Image '{0}' not found in ButtonImages.", name), LoggerLevel.ExtraVerbose);
                }
                return this.GetImage(ButtonImagesBase.imageNotfound, size);
            }
            logger.Log("Error loading images from ButtonImages, button images may not show", LoggerLevel.ExtraVerbose);
            return null;
        }

        /// <summary>
        /// Computes the overlay's top-left corner in the base image. With a 32x32 base and a 16x16
        /// overlay, BottomRight gives (16,16), TopRight (16,0), BottomLeft (0,16) and TopLeft
        /// (0,0).
        /// </summary>
        private static Point GetOverlayPosition(Image result, Image overlayImage,
                                                OverlayPosition position)
        {
            int x = 0, y = 0;
            // default is bottomright
            switch (position)
            {
                case OverlayPosition.TopRight:
                    x = result.Width - overlayImage.Width;
                    y = 0;
                    break;
                case OverlayPosition.TopLeft:
                    x = 0;
                    y = 0;
                    break;
                case OverlayPosition.BottomLeft:
                    x = 0;
                    y = result.Height - overlayImage.Height;
                    break;
                case OverlayPosition.BottomRight:
                // Any unlisted position value is treated as BottomRight.
                default:
                    x = result.Width - overlayImage.Width;
                    y = result.Height - overlayImage.Height;
                    break;
            }
            return new Point(x, y);
        }

        /// <summary>
        /// Subclasses load the named resources for the given calling type and register them in the
        /// cache through the Image-based AddImage.
        /// </summary>
        public abstract bool AddImage(string name, string largeName, string mediumName, string smallName, Type callingType);
        public abstract bool AddImage(string name, string largeName, string mediumName, string smallName, string miniName, Type callingType);
        public abstract bool AddOverlay(string overlayName, string mediumName, string smallName, Type callingType);
        /// <summary>
        /// Reports whether a named raw resource exists. GetOverlayImageName uses it to choose
        /// between an overlay resource and an image resource.
        /// </summary>
        public abstract bool ContainsRawImage(string imageName, Type callingType);
        public abstract bool AddImage(string name, string mediumName, string smallName, Type callingType);
        public abstract bool AddOverlay(string overlayName, string largeName, string mediumName, string smallName, Type callingType);
    }
}
