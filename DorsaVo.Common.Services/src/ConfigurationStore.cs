/*
 * Persists typed settings in XML configuration files, one file per ConfigurationStoreType, where
 * each file holds named store sections made of categories, and each category holds values saved as
 * a type name and a string. Every operation reopens the file through
 * ConfigurationManager.OpenMappedExeConfiguration instead of keeping it open, and every change
 * saves the whole file and refreshes the section so the next open sees it. Writing builds any
 * missing level on the way down: Write calls CreateValue, which calls CreateCategory, which calls
 * CreateStore, which calls CreateConfiguration and registers the section in configSections by
 * editing the XML directly. Overloads without a store name use DefaultStoreName. String lists are
 * kept as a count value plus one value per item.
 */
namespace DorsaVo.Common.Services
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Configuration;
  using System.IO;
  using System.Linq;
  using System.Xml;
  using System.Xml.Linq;
  using Interface;
  using Ninject;
  using Tools;

  public class ConfigurationStore : IConfigurationStore
  {
    #region Fields

    /// <summary>
    /// Description given to the parent value of a string list when WriteStringList creates it,
    /// which tells it apart from an ordinary value of the same category.
    /// </summary>
    private const string IsStringListDescription = "IsStringList";
    /// <summary>
    /// Placeholder 0 receives the list name and placeholder 1 the index, so the index comes first;
    /// because D3 has no effect on a string argument, name "Paths" with index 2 gives "2_Paths".
    /// </summary>
    private const string StringListItemNameFormat = "{1}_{0:D3}";
    private readonly ILocalization localization;
    /// <summary>
    /// Not readonly because SwitchToDifferentProduct replaces it, and with it every path that
    /// ConfigurationLocation returns afterwards.
    /// </summary>
    private IProductInformation productInformation;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Marks this constructor for Ninject, which supplies both dependencies when it resolves
    /// IConfigurationStore to this class.
    /// </summary>
    [Inject]
    public ConfigurationStore(IProductInformation productInformation, ILocalization localization)
    {
      this.productInformation = productInformation;
      this.localization = localization;
      // DefaultStoreName must be set before InitializeConfiguration runs, and it is the store that
      // every overload without a storeName argument uses.
      this.DefaultStoreName = "Default";
      // Building an instance therefore touches the file system: a configuration folder that is
      // missing for any of the four store types gets seeded here.
      this.InitializeConfiguration();
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Seeds the folders in a fixed order: User, UserDefault, System, SystemDefault. Each call
    /// handles its own folder, and nothing is returned or checked.
    /// </summary>
    private void InitializeConfiguration()
    {
      InitializeConfiguration(ConfigurationStoreType.User);
      InitializeConfiguration(ConfigurationStoreType.UserDefault);
      InitializeConfiguration(ConfigurationStoreType.System);
      InitializeConfiguration(ConfigurationStoreType.SystemDefault);
    }

    private void InitializeConfiguration(ConfigurationStoreType configurationStoreType)
    {
      // The folder is taken from the file path, so this needs ConfigurationLocation and therefore
      // productInformation, which the constructor assigns first.
      string folder = Path.GetDirectoryName(this.ConfigurationLocation(configurationStoreType));
      // The seed source is the same path with every "\Custom" segment renamed to "\_Custom"; a
      // folder path without that segment leaves the source equal to the folder itself.
      string initSource = folder.Replace("\\Custom", "\\_Custom");
      // Files are copied only when the target folder does not exist yet, so a folder that already
      // exists is never overwritten, even if it is empty.
      if (!Directory.Exists(folder))
      {
        // Passes "config" to the helper together with the source and target folders.
        SystemIOHelper.CopyConfigurationFiles(initSource, folder, "config");
      }
    }

    #endregion Methods

    #region Properties

    /// <summary>
    /// Only the constructor sets this, always to "Default".
    /// </summary>
    public string DefaultStoreName { get; private set; }

    #endregion Properties

    #region Other

    /// <summary>
    /// Returns null when the store cannot be found; otherwise returns whatever the Categories
    /// indexer gives for categoryName.
    /// </summary>
    private ConfigurationStoreCategory GetCategory(ConfigurationStoreType type, string storeName, string categoryName)
    {
      var storeSection = this.GetStore(type, storeName);
      if (storeSection != null)
      {
        return storeSection.Categories[categoryName];
      }

      return null;
    }

    #region XmlConfiguration

    /// <summary>
    /// Opens a new Configuration object from disk on every call, so callers always see the file as
    /// last saved, and edits only persist when they call Save on this same object.
    /// </summary>
    private Configuration GetConfiguration(ConfigurationStoreType type)
    {
      try
      {
        var fileName = this.ConfigurationLocation(type);
        ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
        fileMap.ExeConfigFilename = fileName;
        // ConfigurationUserLevel.None opens the mapped file itself rather than a roaming or local
        // user file.
        return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
      }
      catch (Exception exception)
      {
        // Any failure, such as a malformed file, is logged as a production error and turned into
        // null instead of being thrown.
        EventBroker.LogException(
          string.Format("The configuration could not be opened: '{0}'.", this.ConfigurationLocation(type)),
          exception,
          LoggerLevel.ProductionError);
        return null;
      }
    }

    /// <summary>
    /// Builds the value of the type attribute that a configSections declaration needs, so that
    /// ConfigurationManager can create a ConfigurationStoreSection for the store when it reads the
    /// file.
    /// </summary>
    private string GetConfigurationStoreSectionTypeInformation()
    {
      string name = typeof(ConfigurationStoreSection).FullName;
      var assembly = typeof(ConfigurationStoreSection).Assembly;
      // Uses the assembly file name without its extension, not the full display name, as the
      // assembly part of the type string.
      string assemblyName = Path.GetFileNameWithoutExtension(assembly.Location);
      string result = string.Format("{0}, {1}", name, assemblyName);
      byte[] token = assembly.GetName().GetPublicKeyToken();
      // An assembly without a strong name has an empty token, which leaves the short form
      // "FullName, AssemblyName"; a signed assembly also gets Version, Culture and PublicKeyToken.
      if (token.Length > 0)
      {
        // PublicKeyToken is written as lowercase hex text.
        string tokenString = token.ByteArrayToHexString().ToLower();
        // The version in this string comes from the format literal and is not read from the
        // assembly.
        result = string.Format("{0}, Version=1.0.0.1, Culture=neutral, PublicKeyToken={1}", result, tokenString);
      }

      return result;
    }

    /// <summary>
    /// Returns null for a missing section and, through the as cast, for a section of any other
    /// type; a section that fails to load throws ConfigurationErrorsException, which is logged and
    /// also turned into null.
    /// </summary>
    private ConfigurationStoreSection GetStore(Configuration config, string storeName)
    {
      try
      {
        return config.Sections[storeName] as ConfigurationStoreSection;
      }
      catch (ConfigurationErrorsException exception)
      {
        EventBroker.LogException(
          string.Format("The section '{0}' could not be loaded from configuration file '{1}'.", storeName, config.FilePath),
          exception,
          LoggerLevel.ProductionError);
        return null;
      }
    }

    /// <summary>
    /// Opens the file and then looks up the section; returns null when either step fails, so
    /// callers cannot tell a missing file from a missing store.
    /// </summary>
    private ConfigurationStoreSection GetStore(ConfigurationStoreType type, string storeName)
    {
      var configuration = this.GetConfiguration(type);
      if (configuration == null)
      {
        return null;
      }

      return this.GetStore(configuration, storeName);
    }

    /// <summary>
    /// Walks file, store, category and value in turn, and returns null as soon as any level is not
    /// found.
    /// </summary>
    private ConfigurationStoreValue GetValue(ConfigurationStoreType type, string storeName, string categoryName, string valueName)
    {
      var category = this.GetCategory(type, storeName, categoryName);
      if (category != null)
      {
        return category.Values[valueName];
      }

      return null;
    }

    /// <summary>
    /// Produces the text that Write stores in GenericValue, and returns false if T has no converter
    /// in both directions, so anything written can later be read back by TryRead.
    /// </summary>
    private bool TryToConvertToString<T>(T value, out string stringValue)
    {
      bool returnValue = true;
      stringValue = string.Empty;
      // DateTime is handled separately and uses the sortable "s" pattern, which has no fraction of
      // a second and no offset, so both are lost when the value is stored.
      if (typeof(T) == typeof(DateTime))
      {
        DateTime dateTime = Convert.ToDateTime(value);
        stringValue = dateTime.ToString("s");
      }
      else
      {
        TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
        // The converter must also read from string, because TryRead later converts the stored text
        // back through TypeDescriptor.GetConverter for the same T.
        if (converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
        {
          stringValue = converter.ConvertToString(value);
        }
        else
        {
          EventBroker.Log(
            string.Format("No TypeConverter to and from string found for '{0}' type", typeof(T)),
            LoggerLevel.ProductionError);
          // When this fails, stringValue stays empty and Write skips the save, although the value
          // entry that CreateValue made stays in the file.
          returnValue = false;
        }
      }

      return returnValue;
    }

    #endregion XmlConfiguration
    #endregion Other

    #region Members

    /// <summary>
    /// Checks the store named by DefaultStoreName.
    /// </summary>
    public bool CategoryExists(ConfigurationStoreType type, string categoryName)
    {
      return this.CategoryExists(type, this.DefaultStoreName, categoryName);
    }

    public bool CategoryExists(ConfigurationStoreType type, string storeName, string categoryName)
    {
      // Returns false when the file, the store or the category is missing, or when the file cannot
      // be opened.
      return this.GetCategory(type, storeName, categoryName) != null;
    }

    public bool ConfigurationExists(ConfigurationStoreType type)
    {
      // Only checks that the file is there; it does not check whether it parses.
      return File.Exists(this.ConfigurationLocation(type));
    }

    public string ConfigurationLocation(ConfigurationStoreType type)
    {
      // The file name depends on the store type and on the current product, so it changes after
      // SwitchToDifferentProduct.
      return DorsaVoProductHelper.ConfigurationStoreFileName(type, productInformation.Product);
    }

    public string ConfigurationLocationPath(ConfigurationStoreType type)
    {
      return this.ConfigurationLocationPath(type, false);
    }

    /// <summary>
    /// This static overload needs no instance and asks DorsaVoProductHelper.ConfigProductPath for
    /// the path, rather than taking the folder of ConfigurationLocation as the instance overloads
    /// do.
    /// </summary>
    public static string ConfigurationLocationPath(ConfigurationStoreType type, IProductInformation productInformation)
    {
      return DorsaVoProductHelper.ConfigProductPath(type, productInformation.Product);
    }

    public string ConfigurationLocationPath(ConfigurationStoreType type, bool includeTrailingPathDelimiter)
    {
      string path = Path.GetDirectoryName(this.ConfigurationLocation(type));
      if (includeTrailingPathDelimiter)
      {
        // Adds the platform separator, for example a backslash on Windows, so callers can append a
        // file name directly.
        path = path + Path.DirectorySeparatorChar;
      }

      return path;
    }

    public bool CreateCategory(ConfigurationStoreType type, string categoryName)
    {
      return this.CreateCategory(type, this.DefaultStoreName, categoryName, string.Empty, false);
    }

    public bool CreateCategory(ConfigurationStoreType type, string categoryName, string description)
    {
      return this.CreateCategory(type, this.DefaultStoreName, categoryName, description, false);
    }

    public bool CreateCategory(ConfigurationStoreType type, string storeName, string categoryName, string description)
    {
      return this.CreateCategory(type, storeName, categoryName, description, false);
    }

    public bool CreateCategory(
      ConfigurationStoreType type,
      string categoryName,
      string description,
      bool encrypted)
    {
      return this.CreateCategory(type, this.DefaultStoreName, categoryName, description, encrypted);
    }

    /// <summary>
    /// Returns true when the category already exists or has just been added, and false only when
    /// the store section cannot be obtained after CreateStore has run.
    /// </summary>
    public bool CreateCategory(
      ConfigurationStoreType type,
      string storeName,
      string categoryName,
      string description,
      bool encrypted)
    {
      if (!this.CategoryExists(type, storeName, categoryName))
      {
        // Makes sure the file and the store section exist first; the result is not checked here,
        // because the null test on the section below covers a failed store.
        this.CreateStore(type, storeName);
        // The file is reopened after CreateStore so that the section it may have just added to
        // configSections can be found.
        var configuration = this.GetConfiguration(type);
        var storeSection = this.GetStore(configuration, storeName);
        if (storeSection == null)
        {
          return false;
        }

        var category = new ConfigurationStoreCategory();
        category.Name = categoryName;
        // Description and Encrypted are set only when they differ from their empty or false
        // defaults.
        if (!string.IsNullOrEmpty(description))
        {
          category.Description = description;
        }

        if (encrypted)
        {
          category.Encrypted = encrypted;
        }

        storeSection.Categories.Add(category);
        // ConfigurationSaveMode.Full writes every property of every section, not only those that
        // changed.
        configuration.Save(ConfigurationSaveMode.Full);
      }

      return true;
    }

    /// <summary>
    /// Writes a skeleton file with a root configuration element and an empty configSections
    /// element, which CreateStore needs in order to declare new sections; an existing file is left
    /// alone.
    /// </summary>
    public bool CreateConfiguration(ConfigurationStoreType type)
    {
      if (!this.ConfigurationExists(type))
      {
        string location = this.ConfigurationLocation(type);
        // Creates the folder first, because XmlWriter.Create fails when the target directory is
        // missing.
        SystemIOHelper.CreateDirectory(Path.GetDirectoryName(location));
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        settings.IndentChars = "    ";
        using (XmlWriter writer = XmlWriter.Create(location, settings))
        {
          writer.WriteStartDocument();
          writer.WriteStartElement("configuration");
          writer.WriteStartElement("configSections");
          // WriteEndDocument closes both open elements, so the file ends up as well-formed XML.
          writer.WriteEndDocument();
          writer.Flush();
        }
      }

      // Returns true in both branches; failures from the file system or the writer are thrown to
      // the caller, and CreateStore catches them.
      return true;
    }

    public bool CreateStore(ConfigurationStoreType type)
    {
      return this.CreateStore(type, this.DefaultStoreName);
    }

    public bool CreateStore(ConfigurationStoreType type, string name)
    {
      return this.CreateStore(type, name, string.Empty);
    }

    /// <summary>
    /// Adds the store in two steps: it declares the section in configSections by editing the XML
    /// text, then opens the file through ConfigurationManager to get the typed section. Returns
    /// true when the store already exists.
    /// </summary>
    public bool CreateStore(ConfigurationStoreType type, string storeName, string description)
    {
      try
      {
        if (!this.StoreExists(type, storeName))
        {
          bool configCreated = this.CreateConfiguration(type);

          // see if we already have a 'configSections' with a 'StorageSection' for our added ConfigurationSection
          if (!this.ConfigurationSectionExists(type, storeName))
          {
            XmlDocument doc = new XmlDocument();
            // XmlDocument edits the file directly because the store section must be declared
            // before ConfigurationManager can give a ConfigurationStoreSection for it.
            doc.Load(this.ConfigurationLocation(type));
            XmlNode node = doc.SelectSingleNode("configuration/configSections");
            if (node != null)
            {
              var element = doc.CreateElement("section");
              element.SetAttribute("name", storeName);
              // The type string tells ConfigurationManager which class to create for the new
              // section.
              element.SetAttribute("type", this.GetConfigurationStoreSectionTypeInformation());
              node.AppendChild(element);
              doc.Save(this.ConfigurationLocation(type));

              // once we add our element to our configSections we must refresh the ConfigurationManager for our new section
              ConfigurationManager.RefreshSection(storeName);
            }
            else
            {
              // This branch runs for a file that has no configuration/configSections path, for
              // example one not written by CreateConfiguration.
              EventBroker.Log("Unable to create new store, no valid configurationSection element found.", LoggerLevel.ProductionError);
              return false;
            }
          }

          // now we're set to add our new <Storage> section
          var configuration = this.GetConfiguration(type);
          // The newly declared section is empty; opening the file again makes ConfigurationManager
          // build a ConfigurationStoreSection object for it, which is saved to the file the next
          // time the configuration is saved.
          var storeSection = this.GetStore(configuration, storeName);
          if (!string.IsNullOrEmpty(description))
          {
            storeSection.Description = description;
            configuration.Save(ConfigurationSaveMode.Full);
          }

          if (storeSection == null)
          {
            return false;
          }

          // Refreshes the section once more, so that any cached copy of it is reloaded from the
          // file that has just been saved.
          ConfigurationManager.RefreshSection(storeName);
        }

        return true;
      }
      catch (Exception exception)
      {
        // Any exception in the steps above, including failures from CreateConfiguration or from
        // the XML edit, is logged and reported as false.
        EventBroker.LogException(
          string.Format("An Exception occurred attempting to Create the new storeName: '{0}'.", storeName),
          exception,
          LoggerLevel.ProductionError);
        return false;
      }
    }

    /// <summary>
    /// Reads the raw file text instead of using ConfigurationManager, so it can find a declaration
    /// even for a section that does not load yet; returns false for invalid XML or when
    /// configuration or configSections is missing.
    /// </summary>
    private bool ConfigurationSectionExists(ConfigurationStoreType type, string storeName)
    {
      string xml = StringHelper.ReadFromFile(this.ConfigurationLocation(type));

      // see if a valid file
      if (XmlHelper.IsValidXml(xml))
      {
        var configFile = XDocument.Parse(xml);
        var configNode = configFile.Element("configuration");
        if (configNode != null)
        {
          var configSectionNode = configNode.Element("configSections");
          if (configSectionNode != null)
          {
            // Matches the name attribute exactly, with case counted, because string.Compare is
            // called with ignoreCase set to false.
            var result =
              configSectionNode.Elements("section").Where(
                e => string.Compare(e.Attribute("name").Value, storeName, false) == 0).FirstOrDefault();
            return result != null;
          }
        }
      }

      return false;
    }

    public bool CreateValue(
      ConfigurationStoreType type,
      string categoryName,
      string name)
    {
      return this.CreateValue(type, this.DefaultStoreName, categoryName, name, string.Empty);
    }

    public bool CreateValue(
      ConfigurationStoreType type,
      string storeName,
      string categoryName,
      string name)
    {
      return this.CreateValue(type, storeName, categoryName, name, string.Empty);
    }

    /// <summary>
    /// Returns true when the value already exists; otherwise it first ensures the category, and
    /// through it the store and the file, and then adds an empty value whose type and text Write
    /// fills in later.
    /// </summary>
    public bool CreateValue(
      ConfigurationStoreType type,
      string storeName,
      string categoryName,
      string name,
      string description)
    {
      bool returnValue = true;
      if (!this.ValueExists(type, storeName, categoryName, name))
      {
        returnValue = this.CreateCategory(type, storeName, categoryName, string.Empty);
        if (returnValue)
        {
          var configuration = this.GetConfiguration(type);
          var storeSection = this.GetStore(configuration, storeName);
          // The category is looked up again on a freshly opened configuration, because
          // CreateCategory saved through a different Configuration object.
          var category = storeSection.Categories[categoryName];
          var value = new ConfigurationStoreValue();
          value.Name = name;
          if (!string.IsNullOrEmpty(description))
          {
            value.Description = description;
          }

          category.Values.Add(value);
          // Saves and refreshes so that the follow-up lookup in Write sees the new value.
          configuration.Save(ConfigurationSaveMode.Full);
          ConfigurationManager.RefreshSection(storeName);
        }
      }

      return returnValue;
    }

    public bool DeleteCategory(
      ConfigurationStoreType type,
      string categoryName)
    {
      return this.DeleteCategory(type, this.DefaultStoreName, categoryName);
    }

    /// <summary>
    /// Returns true when there is nothing to delete; otherwise it removes the category by position
    /// and reports whether the category is really gone by checking the file again.
    /// </summary>
    public bool DeleteCategory(
      ConfigurationStoreType type,
      string storeName,
      string categoryName)
    {
      if (this.CategoryExists(type, storeName, categoryName))
      {
        var configuration = this.GetConfiguration(type);
        var storeSection = this.GetStore(configuration, storeName);
        if (storeSection != null)
        {
          var category = storeSection.Categories[categoryName];
          if (category != null)
          {
            // Removes by position instead of by name; a negative index from GetCategoryIndex skips
            // the removal and falls through to return true.
            int index = storeSection.GetCategoryIndex(categoryName);
            if (index >= 0)
            {
              storeSection.Categories.RemoveAt(index);
              configuration.Save(ConfigurationSaveMode.Full);
              ConfigurationManager.RefreshSection(storeName);
              return !this.CategoryExists(type, storeName, categoryName);
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Deletes the whole file for this type, which takes every store in it; returns true when no
    /// file remains.
    /// </summary>
    public bool DeleteConfiguration(ConfigurationStoreType type)
    {
      if (this.ConfigurationExists(type))
      {
        string location = this.ConfigurationLocation(type);
        File.Delete(location);
        return !File.Exists(location);
      }

      return true;
    }

    public bool DeleteStore(ConfigurationStoreType type)
    {
      return this.DeleteStore(type, this.DefaultStoreName);
    }

    /// <summary>
    /// Removes the named section from the opened configuration, saves, and reports success by
    /// whether StoreExists can still find the store.
    /// </summary>
    public bool DeleteStore(ConfigurationStoreType type, string storeName)
    {
      var configuration = this.GetConfiguration(type);
      configuration.Sections.Remove(storeName);
      configuration.Save(ConfigurationSaveMode.Full);
      ConfigurationManager.RefreshSection(storeName);
      return !this.StoreExists(type, storeName);
    }

    /// <summary>
    /// Reads the count from the parent value, using 0 when it is missing, then deletes the parent
    /// and item names 1 through count; item names follow StringListItemNameFormat, so a list
    /// "Paths" with count 2 removes "Paths", "1_Paths" and "2_Paths".
    /// </summary>
    public void DeleteStringList(ConfigurationStoreType type, string storeName, string categoryName, string name)
    {
      // get the count of the current string list values
      int count = this.Read(type, storeName, categoryName, name, 0);

      // delete the parent 'count' item
      bool deleted = this.DeleteValue(type, storeName, categoryName, name);

      // delete the string list items
      for (int i = 1; i <= count; i++)
      {
        deleted = this.DeleteValue(type, storeName, categoryName, string.Format(StringListItemNameFormat, name, i));
      }
    }

    public bool DeleteValue(
      ConfigurationStoreType type,
      string categoryName,
      string name)
    {
      return this.DeleteValue(type, this.DefaultStoreName, categoryName, name);
    }

    /// <summary>
    /// Returns true when the store, category or value is missing; after a removal it returns
    /// whether the value really disappeared.
    /// </summary>
    public bool DeleteValue(
      ConfigurationStoreType type,
      string storeName,
      string categoryName,
      string name)
    {
      var configuration = this.GetConfiguration(type);
      var storeSection = this.GetStore(configuration, storeName);
      if (storeSection != null)
      {
        var category = storeSection.Categories[categoryName];
        if (category != null)
        {
          var value = category.Values[name];
          if (value != null)
          {
            // Like DeleteCategory, this removes by position and treats a negative index as nothing
            // to delete.
            int index = category.GetValueIndex(name);
            if (index >= 0)
            {
              category.Values.RemoveAt(index);
              configuration.Save(ConfigurationSaveMode.Full);
              ConfigurationManager.RefreshSection(storeName);
              return !this.ValueExists(type, storeName, categoryName, name);
            }
          }
        }
      }

      return true;
    }

    public string GetCategoryDescription(ConfigurationStoreType type, string categoryName)
    {
      return this.GetCategoryDescription(type, this.DefaultStoreName, categoryName);
    }

    /// <summary>
    /// Returns an empty string when the category is not found.
    /// </summary>
    public string GetCategoryDescription(ConfigurationStoreType type, string storeName, string categoryName)
    {
      string returnValue = string.Empty;
      var category = this.GetCategory(type, storeName, categoryName);
      if (category != null)
      {
        returnValue = category.Description;
      }

      return returnValue;
    }

    public bool GetCategoryEncrypted(ConfigurationStoreType type, string categoryName)
    {
      return this.GetCategoryEncrypted(type, this.DefaultStoreName, categoryName);
    }

    /// <summary>
    /// Returns false when the category is not found; otherwise it returns the stored flag, which
    /// this class only reads and writes and never applies.
    /// </summary>
    public bool GetCategoryEncrypted(ConfigurationStoreType type, string storeName, string categoryName)
    {
      bool returnValue = false;
      var category = this.GetCategory(type, storeName, categoryName);
      if (category != null)
      {
        returnValue = category.Encrypted;
      }

      return returnValue;
    }

    /// <summary>
    /// Passes this instance to ConfigurationStoreHelper, which builds the list of entries for the
    /// given type.
    /// </summary>
    public List<ConfigurationItem> GetConfigurationEntries(ConfigurationStoreType type)
    {
      return ConfigurationStoreHelper.GetConfigurationEntries(type, this);
    }

    public string GetStoreDescription(ConfigurationStoreType type)
    {
      return this.GetStoreDescription(type, this.DefaultStoreName);
    }

    /// <summary>
    /// Returns an empty string when the store is not found or the file cannot be opened.
    /// </summary>
    public string GetStoreDescription(ConfigurationStoreType type, string storeName)
    {
      string returnValue = string.Empty;
      var store = this.GetStore(type, storeName);
      if (store != null)
      {
        returnValue = store.Description;
      }

      return returnValue;
    }

    public string GetValueDescription(ConfigurationStoreType type, string categoryName, string valueName)
    {
      return this.GetValueDescription(type, this.DefaultStoreName, categoryName, valueName);
    }

    /// <summary>
    /// Returns an empty string when the value is not found.
    /// </summary>
    public string GetValueDescription(ConfigurationStoreType type, string storeName, string categoryName, string valueName)
    {
      string returnValue = string.Empty;
      var value = this.GetValue(type, storeName, categoryName, valueName);
      if (value != null)
      {
        returnValue = value.Description;
      }

      return returnValue;
    }

    public void Initialize<T>(
      ConfigurationStoreType type,
      string categoryName,
      string name,
      T value)
    {
      this.Initialize(type, this.DefaultStoreName, categoryName, name, value);
    }

    /// <summary>
    /// Writes the value only when it is missing, so an existing entry such as a user edit is never
    /// overwritten; the result of Write is not passed back.
    /// </summary>
    public void Initialize<T>(
      ConfigurationStoreType type,
      string storeName,
      string categoryName,
      string name,
      T value)
    {
      if (!this.ValueExists(type, storeName, categoryName, name))
      {
        bool result = this.Write(type, storeName, categoryName, name, value);
      }
    }

    public T Read<T>(
      ConfigurationStoreType type,
      string categoryName,
      string name,
      T defaultValue)
    {
      return this.Read(type, this.DefaultStoreName, categoryName, name, defaultValue);
    }

    /// <summary>
    /// Falls back to defaultValue whenever TryRead returns false, for example for a missing value
    /// or a type with no converter; exceptions thrown by ConvertFrom still reach the caller.
    /// </summary>
    public T Read<T>(
      ConfigurationStoreType type,
      string storeName,
      string categoryName,
      string name,
      T defaultValue)
    {
      T value;
      if (false == this.TryRead(type, storeName, categoryName, name, out value))
      {
        return defaultValue;
      }

      return value;
    }

    /// <summary>
    /// Reads from the appSettings element of the same file, not from a store section.
    /// </summary>
    public string ReadAppSetting(ConfigurationStoreType type, string name, string defaultValue)
    {
      string value;
      if (false == this.TryReadAppSetting(type, name, out value))
      {
        return defaultValue;
      }

      return value;
    }

    public bool ReadStringList(ConfigurationStoreType type, string categoryName, string name, List<string> value)
    {
      return this.ReadStringList(type, this.DefaultStoreName, categoryName, name, value);
    }

    /// <summary>
    /// Returns the result of TryReadStringList directly.
    /// </summary>
    public bool ReadStringList(ConfigurationStoreType type, string storeName, string categoryName, string name, List<string> value)
    {
      return this.TryReadStringList(type, storeName, categoryName, name, value);
    }

    /// <summary>
    /// Discards the cached copy of the section in ConfigurationManager, so the next read loads it
    /// from disk again.
    /// </summary>
    public void Refresh(ConfigurationStoreType type, string storeName)
    {
      var configuration = this.GetConfiguration(type);

      ConfigurationManager.RefreshSection(storeName);
    }

    public bool StoreExists(ConfigurationStoreType type)
    {
      return this.StoreExists(type, this.DefaultStoreName);
    }

    public bool StoreExists(ConfigurationStoreType type, string storeName)
    {
      return this.GetStore(type, storeName) != null;
    }

    /// <summary>
    /// Changes only where later calls look for files; the folder seeding done in the constructor is
    /// not run again for the new product.
    /// </summary>
    public void SwitchToDifferentProduct(IProductInformation productInformation)
    {
      this.productInformation = productInformation;
    }

    public bool TryRead<T>(
      ConfigurationStoreType type,
      string categoryName,
      string name,
      out T value)
    {
      return this.TryRead(type, this.DefaultStoreName, categoryName, name, out value);
    }

    /// <summary>
    /// The stored GenericType is not consulted; the text is converted using the T of the caller, so
    /// a value written as int 5 can also be read as the string "5".
    /// </summary>
    public bool TryRead<T>(
      ConfigurationStoreType type,
      string storeName,
      string categoryName,
      string name,
      out T value)
    {
      // The out value is default(T) on every path that returns false.
      value = default(T);

      EventBroker.Log(
        string.Format("Reading configuration store type '{0}' file: {1}", type, this.ConfigurationLocation(type)),
        LoggerLevel.Debugging);

      string operationMessage = string.Format("Attempting to read value: type: {0} storeName: {1} category: {2} name:{3}", type, storeName, categoryName, name);
      EventBroker.Log(operationMessage, LoggerLevel.Debugging);

      var configurationStoreValue = this.GetValue(type, storeName, categoryName, name);
      if (configurationStoreValue == null)
      {
        EventBroker.Log("  Result: Not Found", LoggerLevel.Debugging);
        return false;
      }

      EventBroker.Log(string.Format("  Found: {0}", configurationStoreValue.GenericValue), LoggerLevel.Debugging);

      TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
      // Only reading from string is checked here; text that is not valid for T, such as "abc" read
      // as int, makes ConvertFrom throw, and the exception is not caught in this method.
      if (converter.CanConvertFrom(typeof(string)))
      {
        value = (T)converter.ConvertFrom(configurationStoreValue.GenericValue);
        return true;
      }

      EventBroker.Log(
              string.Format("No TypeConverter found for '{0}' type", typeof(T).ToString()),
        LoggerLevel.ProductionError);
      return false;
    }

    /// <summary>
    /// Returns false with an empty string when the key is absent from appSettings.
    /// </summary>
    public bool TryReadAppSetting(ConfigurationStoreType type, string name, out string value)
    {
      var configuration = this.GetConfiguration(type);
      if (configuration.AppSettings.Settings[name] == null)
      {
        value = string.Empty;
        return false;
      }

      value = configuration.AppSettings.Settings[name].Value;
      return true;
    }

    public bool TryReadStringList(ConfigurationStoreType type, string categoryName, string name, List<string> value)
    {
      return this.TryReadStringList(type, this.DefaultStoreName, categoryName, name, value);
    }

    /// <summary>
    /// Adds the items to the end of the list the caller passes in, without clearing it first. A
    /// missing item sets the result to false but the loop goes on, so the other items are still
    /// added; a missing or zero count adds nothing and returns true.
    /// </summary>
    public bool TryReadStringList(ConfigurationStoreType type, string storeName, string categoryName, string name, List<string> value)
    {
      // The caller must pass an existing list, because the items are added to it rather than to a
      // new list.
      GuardAgainst.ArgumentIsNotNull(value, "value");

      bool success = true;

      // get the count of the current string list values
      int count = this.Read(type, storeName, categoryName, name, 0);

      // get the string list items
      for (int i = 1; i <= count; i++)
      {
        string itemValue = string.Empty;
        if (this.TryRead(type, storeName, categoryName, string.Format(StringListItemNameFormat, name, i), out itemValue))
        {
          value.Add(itemValue);
        }
        else
        {
          success = false;
        }
      }

      return success;
    }

    public bool ValueExists(ConfigurationStoreType type, string categoryName, string name)
    {
      return this.ValueExists(type, this.DefaultStoreName, categoryName, name);
    }

    public bool ValueExists(ConfigurationStoreType type, string storeName, string categoryName, string name)
    {
      return this.GetValue(type, storeName, categoryName, name) != null;
    }

    public bool Write<T>(
      ConfigurationStoreType type,
      string categoryName,
      string name,
      T value)
    {
      return this.Write(type, this.DefaultStoreName, categoryName, name, value);
    }

    /// <summary>
    /// Creates the value first if it is missing, converts the input to text, then reopens the file
    /// and sets GenericType and GenericValue; returns false when creation or conversion fails or
    /// any level cannot be found after reopening.
    /// </summary>
    public bool Write<T>(
      ConfigurationStoreType type,
      string storeName,
      string categoryName,
      string name,
      T value)
    {
      // in order to write a value we must first create it
      string stringValue = null;
      // Because of the short-circuit, conversion is tried only after CreateValue succeeds, so a
      // value of a type with no converter still leaves an empty entry behind.
      if (this.CreateValue(type, storeName, categoryName, name) && this.TryToConvertToString<T>(value, out stringValue))
      {
        bool returnValue = false;
        var configuration = this.GetConfiguration(type);
        if (configuration != null)
        {
          var storeSection = this.GetStore(configuration, storeName);
          if (storeSection != null)
          {
            var category = storeSection.Categories[categoryName];
            if (category != null)
            {
              var configValue = category.Values[name];
              if (configValue != null)
              {
                // Saves the full type name, for example "System.Int32" for int; reading does not
                // use it.
                configValue.GenericType = typeof(T).ToString();
                configValue.GenericValue = stringValue;
                configuration.Save(ConfigurationSaveMode.Full);
                ConfigurationManager.RefreshSection(storeName);
                returnValue = true;
              }
            }
          }
        }

        return returnValue;
      }

      return false;
    }

    /// <summary>
    /// Adds the key if it is missing, or else replaces its value, then saves; it always returns
    /// true once it returns, and failures are thrown to the caller.
    /// </summary>
    public bool WriteAppSetting(ConfigurationStoreType type, string name, string value)
    {
      var configuration = this.GetConfiguration(type);
      if (configuration.AppSettings.Settings[name] == null)
      {
        configuration.AppSettings.Settings.Add(name, value);
      }
      else
      {
        configuration.AppSettings.Settings[name].Value = value;
      }

      configuration.Save(ConfigurationSaveMode.Full);
      // appSettings is the name of that section in the file, which is why it is refreshed by name
      // here.
      ConfigurationManager.RefreshSection("appSettings");
      return true;
    }

    public bool WriteStringList(ConfigurationStoreType type, string categoryName, string name, List<string> value)
    {
      return this.WriteStringList(type, this.DefaultStoreName, categoryName, name, value);
    }

    /// <summary>
    /// Replaces the whole list: old entries are deleted first, so a shorter list leaves no stale
    /// items, and an empty list just removes the list and returns true. Writing ["a","b"] as
    /// "Paths" stores "Paths" = 2, "1_Paths" = "a" and "2_Paths" = "b".
    /// </summary>
    public bool WriteStringList(ConfigurationStoreType type, string storeName, string categoryName, string name, List<string> value)
    {
      GuardAgainst.ArgumentIsNotNull(value, "value");
      bool success = true;

      // delete previous keys
      this.DeleteStringList(type, storeName, categoryName, name);

      // save new ones
      if (value.Count > 0)
      {
        // write parent key
        bool newValue = this.CreateValue(type, storeName, categoryName, name, IsStringListDescription);

        // write count
        if (false == this.Write(type, storeName, categoryName, name, value.Count))
        {
          // When the count cannot be written, no items are written.
          success = false;
        }
        else
        {
          // write individual elements
          int index = 0;
          foreach (var item in value)
          {
            // Indexes start at 1, matching the loops in DeleteStringList and TryReadStringList.
            index += 1;

            // (string-list index)
            if (false == this.Write(type, storeName, categoryName, string.Format(StringListItemNameFormat, name, index), item))
            {
              // A failed item sets the result to false, but the remaining items are still written.
              success = false;
            }
          }
        }
      }

      return success;
    }

    #endregion
  }
}
