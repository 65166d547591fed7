namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// This interface provides an abstract view of what it means to be an Debug/Testing Manager.
    /// </summary>
    /// <remarks>
    /// A Debug manager manages different test settings that can be used:  "UseSample"
    /// Test settings are read in from an external file.  Later the file will be written out using a custom control.
    /// <para>
    /// I intentionally made this as flexible / generic as possible. In the references to the names of the settings,
    /// we do not use 'static' string literals which are prone to mistakes.  The settings names are specified by the
    /// consumer of the interface, not the design time creator of the object.
    /// </para>
    /// <para>
    /// Arbitrary types can be registered in a generic way, and then they are type-checked at runtime.
    /// </para>
    /// </remarks>

    public interface IDebugTestingManager
    {
        /// <summary>
        /// True once a setting with this name has been registered, whether or not a value is
        /// stored.
        /// </summary>
        bool Contains(string name);

        /// <summary>
        /// Get a setting that was asked for, if it does not exist, it returns a default value of that type.
        /// </summary>
        T Get<T>(string name);

        /// <summary>
        /// Register a settings with a specific default value.  If already registered, don't creat a second registry
        /// instead do nothing.
        /// Once a setting is created, it can't be deleted.
        /// </summary>
        void Register<T>(string name, T defaultValue);

        /// <summary>
        /// Creates an entry where the stored value isn't initialized.  Calling Get<type> on this will then return
        /// the default value.
        /// </summary>
        void Register<T>(string name);

        /// <summary>
        /// Checks to see if a value has been explicitly set.
        /// </summary>
        bool ValueStored(string name);
    }
}
