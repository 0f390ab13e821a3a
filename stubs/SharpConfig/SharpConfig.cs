// Stand-in for the SharpConfig library, which NuGet does not serve here. It holds only the members
// that the two programs call and hands the INI reading and writing to ini-parser-netstandard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using IniParser;
using IniParser.Model;

namespace SharpConfig
{
    public class Configuration
    {
        private readonly IniData data;

        private Configuration(IniData data)
        {
            this.data = data;
        }

        public static Configuration LoadFromFile(string filename, Encoding encoding)
        {
            return new Configuration(new FileIniDataParser().ReadFile(filename, encoding));
        }

        public Section this[string name]
        {
            get { return new Section(data, name); }
        }

        public void Save(string filename, Encoding encoding)
        {
            // Keeps the key=value form that the files are created with.
            data.Configuration.AssigmentSpacer = "";
            new FileIniDataParser().WriteFile(filename, data, encoding);
        }
    }

    public class Section
    {
        private readonly IniData data;
        private readonly string name;

        internal Section(IniData data, string name)
        {
            this.data = data;
            this.name = name;
        }

        public Setting this[string key]
        {
            get { return new Setting(data, name, key); }
        }
    }

    public class Setting
    {
        private readonly IniData data;
        private readonly string section;
        private readonly string key;

        internal Setting(IniData data, string section, string key)
        {
            this.data = data;
            this.section = section;
            this.key = key;
        }

        /// <summary>
        /// Throws when the section or key is absent, or when the text does not convert to T.
        /// </summary>
        public T GetValue<T>()
        {
            KeyDataCollection keys = data.Sections[section];
            if (keys == null || !keys.ContainsKey(key))
                throw new KeyNotFoundException("[" + section + "] " + key);
            return (T)Convert.ChangeType(keys[key], typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds the section and key when absent; null is written as an empty value.
        /// </summary>
        public void SetValue(object value)
        {
            if (!data.Sections.ContainsSection(section))
                data.Sections.AddSection(section);
            data[section][key] = value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
