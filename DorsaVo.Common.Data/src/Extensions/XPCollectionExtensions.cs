using DevExpress.Xpo;

namespace DorsaVo.Common.Data.Extensions
{
	public static class XPCollectionExtensions
	{
		/// <summary>
		/// Clear the collection without having to call Delete on every object as well.
		/// </summary>
		public static void Clear<T>(this XPCollection<T> collection)
		{
			// Walks backward so removing item i does not shift the items not yet visited.
			for (int i = collection.Count - 1; i >= 0; i--)
			{
				var a = collection.Remove(collection[i]);
			}
		}
	}
}
