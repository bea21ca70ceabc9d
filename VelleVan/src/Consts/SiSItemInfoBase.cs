using System;

namespace VelleVan.Consts
{
    /// <summary>
    /// Base of all item data objects
    /// </summary>
    [Serializable]
    public class SiSItemInfoBase
    {
    }

    /// <summary>
    /// Base of all data objects shown as list items
    /// </summary>
    [Serializable]
    public class SiSListItemInfoBase : SiSItemInfoBase
    {
    }

    /// <summary>
    /// Names the value of a field that is ignored during transmission
    /// </summary>
    public class SiCIgnoreValueAttribute : Attribute
    {
        public SiCIgnoreValueAttribute(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    /// <summary>
    /// Names the GUI model ("Type, Assembly") that shows a data object
    /// </summary>
    public class SiCGuiModelAttribute : Attribute
    {
        public SiCGuiModelAttribute(string modelTypeName)
        {
            ModelTypeName = modelTypeName;
        }

        public string ModelTypeName { get; }
    }
}
