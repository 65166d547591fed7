/*
 * Same parsing as the normal strategy, except that an opening written as a lone underscore, after
 * trimming, becomes a null opening.
 */
namespace DorsaVo.Common.Services
{
    public class ItemSizeParseOpeningsUnderscoreAsNull : ItemSizeParseOpeningsNormal, IItemSizeParseOpenings
    {
        public ItemSizeParseOpeningsUnderscoreAsNull()
        {
        }

        protected override OpeningSize GetOpeningSize(string openingSizeString)
        {
            if (openingSizeString.Trim() == "_")
                return null;
            return new OpeningSize(openingSizeString.Trim());
        }
    }
}
