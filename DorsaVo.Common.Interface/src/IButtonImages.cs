/*
 * Declares a named store of button images and overlays held at ButtonImageSize sizes. Images and
 * overlays go in either as Image objects or as names paired with a Type. They can then be combined
 * into named composite images, fetched by name and size, or applied to a control. Controls are
 * typed as object, so the interface itself references no UI control type.
 */
namespace DorsaVo.Common.Interface
{
    using System;
    using System.Collections.Generic;
    using Drawing = System.Drawing;

    public interface IButtonImages
    {
        IList<string> ImageNames
        {
            get;
        }

        IList<string> OverlayNames
        {
            get;
        }

        
        /// <summary>
        /// Adds images and overlays described by two types, under a base name, with a separate type
        /// given for resources.
        /// </summary>
        void AddImagesFromType(Type imageType, Type overlayType, string baseName, Type resourceType);

        /// <summary>
        /// The overloads differ by how many sizes they take: medium and small, then large added,
        /// then mini added. The name-based forms take a Type with the names.
        /// </summary>
        bool AddImage(string name, Drawing.Image medium, Drawing.Image small);
        bool AddImage(string name, string mediumName, string smallName, Type callingType);
        bool AddImage(string name, Drawing.Image large, Drawing.Image medium, Drawing.Image small);
        bool AddImage(string name, string largeName, string mediumName, string smallName, Type callingType);
        bool AddImage(string name, Drawing.Image large, Drawing.Image medium, Drawing.Image small, Drawing.Image mini);
        bool AddImage(string name, string largeName, string mediumName, string smallName, string miniName, Type callingType);

        /// <summary>
        /// Overlays accept large, medium and small at most. No overload takes a mini overlay.
        /// </summary>
        bool AddOverlay(string overlayName, Drawing.Image medium, Drawing.Image small);
        bool AddOverlay(string overlayName, string mediumName, string smallName, Type callingType);
        bool AddOverlay(string overlayName, Drawing.Image large, Drawing.Image medium, Drawing.Image small);
        bool AddOverlay(string overlayName, string largeName, string mediumName, string smallName, Type callingType);


        /// <summary>
        /// Registers a new image name built from an existing base image and overlay, optionally at
        /// a position. The longest form places a second overlay at its own position.
        /// </summary>
        void AddOverlayedImage(string imageName, string baseImageName, string overlayName);
        void AddOverlayedImage(string imageName, string baseImageName, string overlayName, OverlayPosition overlayPosition);
        void AddOverlayedImage(string imageName, string baseImageName, string overlayName, OverlayPosition overlayPosition, string overlayName2, OverlayPosition overlayPosition2);

        /// <summary>
        /// Looks the image up by name, optionally with an overlay and position, and sets it on the
        /// given control.
        /// </summary>
        bool ApplyImageToControl(string imageName, object control);
        bool ApplyImageToControl(string imageName, string overlayName, object control);
        bool ApplyImageToControl(string imageName, string overlayName, OverlayPosition overlayPosition, object control);
        /// <summary>
        /// Combines a button image with an overlay given either by name or as an image, optionally
        /// at a chosen position, and returns the result.
        /// </summary>
        Drawing.Image ApplyOverlay(Drawing.Image buttonImage, string overlayName);
        Drawing.Image ApplyOverlay(Drawing.Image buttonImage, Drawing.Image overlayImage);
        Drawing.Image ApplyOverlay(Drawing.Image buttonImage, Drawing.Image overlayImage, OverlayPosition position);

        /// <summary>
        /// Checks whether a name exists at one size. ContainsRawImage instead takes an image name
        /// with a Type.
        /// </summary>
        bool Contains(string overlayName, ButtonImageSize size);
        bool ContainsRawImage(string imageName, Type callingType);

        /// <summary>
        /// These overloads take the same optional overlay and position as ApplyImageToControl, plus
        /// the size wanted.
        /// </summary>
        Drawing.Image GetImage(string name, ButtonImageSize size);
        Drawing.Image GetImage(string name, string overlayName, ButtonImageSize size);
        Drawing.Image GetImage(string name, string overlayName, OverlayPosition position, ButtonImageSize size);
        Drawing.Image GetOverlay(string overlayName, ButtonImageSize size);
    }
}
