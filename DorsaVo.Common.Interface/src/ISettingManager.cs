/*
 * Keeps named settings, each tagged with a SettingType. Settings are read typed or untyped and
 * changed with Set. They are refreshed or saved either all together or for one type.
 */
namespace DorsaVo.Common.Interface
{
    using System;

    public interface ISettingManager
    {
        Type CompanySettingType { get; set; }

        void Add(string name, SettingType type, object value);

        bool Contains(string name);

        object Get(string name);

        T Get<T>(string name);

        SettingType GetType(string name);

        void Refresh();

        void Refresh(SettingType type);

        void Save();

        void Save(SettingType type);

        bool Set(string name, object value);

        void WriteLocalBootstrapPasswordSetting();
    }
}
