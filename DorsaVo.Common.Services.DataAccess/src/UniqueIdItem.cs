/*
 * Plain data holders that pair a string unique ID and type name with a numeric ID. The derived
 * class adds a second type name and ID.
 */
namespace DorsaVo.Common.Services
{
  public class UniqueIdItem
  {
    public UniqueIdItem()
    {
    }

    public string UniqueID { get; set; }

    public string TypeName { get; set; }

    public int ID { get; set; }
  }

  public class NonUniqueIdItem : UniqueIdItem
  {
    public NonUniqueIdItem()
    {
    }

    public string DuplicateTypeName { get; set; }

    public int DuplciateID { get; set; }
  }
}
