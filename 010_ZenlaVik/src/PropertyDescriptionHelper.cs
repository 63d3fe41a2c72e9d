using System;
using System.ComponentModel;
using System.Data;

namespace ZenlaVik
{
    /// <summary>
    /// Lists the browsable properties of a settings object (IniValues) with their attributes:
    /// one row per setting with Category, DisplayName, Name, Description, DefaultValue, Type
    /// (full type name) and Searchfield (the texts joined for searching).
    /// </summary>
    public class PropertyDescriptionHelper
    {
        public PropertyDescriptorCollection Collection { get; }
        public DataTable Entries { get; }

        public PropertyDescriptionHelper(object settings)
        {
            Collection = TypeDescriptor.GetProperties(settings);
            Entries = new DataTable("Entries");
            foreach (string col in new[] { "Category", "DisplayName", "Name", "Description", "DefaultValue", "Type", "Searchfield" })
            {
                Entries.Columns.Add(col, typeof(string));
            }
            foreach (PropertyDescriptor pd in Collection)
            {
                if (!pd.IsBrowsable) continue;
                DefaultValueAttribute def = pd.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
                Entries.Rows.Add(pd.Category, pd.DisplayName, pd.Name, pd.Description, Convert.ToString(def?.Value), pd.PropertyType.FullName,
                    pd.DisplayName + " " + pd.Name + " " + pd.Description + " " + pd.Category);
            }
        }
    }
}
