namespace DorsaVo.Common.Data
{
  /// <summary>
  /// AddDatabaseEventItemArgs
  /// </summary>
  public class AddDatabaseEventItemArgs
  {
    /// <summary>
    /// Defautl Constructor    
    /// </summary>
    public AddDatabaseEventItemArgs(string category, DatabaseEventItemLevel level, string message)
    {
      // The arguments are stored unchanged; no null or empty check is made on category or message.
      Category = category;
      
      Level = level;
      
      Message = message;
    }

    /// <summary>
    /// Category
    /// </summary>
    public string Category { get; set; }

    /// <summary>
    /// Level
    /// </summary>
    public DatabaseEventItemLevel Level { get; set; }

    /// <summary>
    /// Message
    /// </summary>
    public string Message { get; set; }
  }
}
