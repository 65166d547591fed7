/*
 * Contract for image combo box sources: the items, plus small and large image lists.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DorsaVo.Common.Data.Ux
{
	public interface IImageLookup
	{
		List<ImageComboBoxItem> GetData();
		ImageList GetSmallImages();
		ImageList GetLargeImages();
	}
}
