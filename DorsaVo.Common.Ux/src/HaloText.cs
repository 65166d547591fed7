/*
 * Draws text onto an image with a soft halo in a second colour behind it. The halo is painted at
 * quarter scale onto a small bitmap, which is then stretched over the whole base image so its
 * edges come out blurred. The text is then filled sharply at full scale on top. Both passes use
 * one GraphicsPath, so the halo lines up under the glyphs.
 */
namespace DorsaVo.Common.Ux
{
	using System.Drawing;
	using System.Drawing.Drawing2D;

			public static class HaloText
			{
			    public static void DrawText(Image baseImage, string text, Point textPoint, Color textColor, Color haloColor, Font font, FontStyle fontStyle)
			    {
			        // The halo bitmap is a quarter of the base size; for example, a 400x300 image
			        // gives 100x75. An image smaller than 4 px in either dimension gives 0, and
			        // the method returns without drawing.
			        var logoWidth = baseImage.Width / 4;
			        var logoHeight = baseImage.Height / 4;
			
			        // A status without text (a resource that reads as nothing) draws nothing.
			        if (text == null)
			            return;
			        if (logoWidth <= 0)
			            return;
			        if (logoHeight <= 0)
			            return;
			        using (var bitmap = new Bitmap(logoWidth, logoHeight))
			        {
			            using (var textPath = new GraphicsPath())
			            {
			                // The text is drawn at 1.4 times the font size and shifted 4 px right
			                // and 4 px up. The fontStyle argument is used instead of font.Style.
			                textPath.AddString(text, font.FontFamily, (int)fontStyle, font.Size * 1.4f, new Point(textPoint.X + 4, textPoint.Y - 4), StringFormat.GenericTypographic);
			                DrawHalo(4, bitmap, textPath, haloColor);
			                DrawText(baseImage, bitmap, textPath, textColor);
			            }
			        }
			    }
			
			    private static void DrawText(Image baseImage, Bitmap bitmap, GraphicsPath textPath, Color textColor)
			    {
			        using (var g = Graphics.FromImage(baseImage))
			        {
			            g.SmoothingMode = SmoothingMode.AntiAlias;
			            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			            // The quarter-size bitmap is stretched across the full image. Its
			            // untouched pixels stay transparent, so only the halo covers the base.
			            // Bicubic interpolation softens the enlarged edges.
			            g.DrawImage(bitmap, new Rectangle(0, 0, baseImage.Width, baseImage.Height), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
			
			            using (var brush = new SolidBrush(textColor))
			            {
			                // The fill happens after the stretched halo, so the text sits on top
			                // at full resolution.
			                g.FillPath(brush, textPath);
			            }
			        }
			    }
			
			    private static void DrawHalo(int fixedRatio, Bitmap bitmap, GraphicsPath textPath, Color haloColor)
			    {
			        using (Graphics g = Graphics.FromImage(bitmap))
			        {
			            // With fixedRatio 4, path coordinates are scaled by 0.25 and shifted by
			            // -0.25 px so the full-size path fits the quarter bitmap. The 3-unit pen
			            // becomes about 0.75 px and grows back to about 3 px when stretched.
			            using (var gridDrawTransform = new Matrix(1f / fixedRatio, 0, 0, 1f / fixedRatio, -(1f / fixedRatio), -(1f / fixedRatio)))
			            {
			                g.SmoothingMode = SmoothingMode.AntiAlias;
			                g.Transform = gridDrawTransform;
			                using (var pen = new Pen(haloColor, 3))
			                {
			                    // Stroking and then filling makes the halo cover the glyph
			                    // interiors plus a band around their outlines.
			                    g.DrawPath(pen, textPath);
			                    using (var textBrush = new SolidBrush(haloColor))
			                    {
			                        g.FillPath(textBrush, textPath);
			                    }
			                }
			            }
			        }
			    }
		}
}
