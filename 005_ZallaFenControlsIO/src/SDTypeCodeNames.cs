// Type code names the forms assign to the TypeCode of the data controls; the values are those of DataTypes.enuSDTypeCodes (0: not checked).
namespace ZallaFen
{
    public static class DBTypeCode { public const int Text = (int)DataTypes.enuSDTypeCodes.TypeString; }
    public static class FieldType { public const int Char = (int)DataTypes.enuSDTypeCodes.TypeString; }
    public static class TypeCodes { public const int String = (int)DataTypes.enuSDTypeCodes.TypeString; }
}

namespace ZallaFen.Controls
{
    public static class EditTypes
    {
        public const int Textbox = (int)DataTypes.enuSDTypeCodes.TypeString;
        public const int Numeric = (int)DataTypes.enuSDTypeCodes.TypeDouble;
    }
}

namespace ZallaFen.Controls.IO
{
    public static class enuTypeCode
    {
        public const int String = (int)DataTypes.enuSDTypeCodes.TypeString;
        public const int Integer = (int)DataTypes.enuSDTypeCodes.TypeInt32;
    }

    public static class ControlTypes { public const int None = 0; }
    public static class TypeCodes { public const int Text_Free = (int)DataTypes.enuSDTypeCodes.TypeString; }
}

namespace ZallaFen
{
    // VarType numbers (vbInteger ...): not type codes of the data controls, so the value is not checked.
    public static class SDCommonTools
    {
        public static class enuVarType { public const int Int16 = 2; }
    }

    public static class NumTypes { public const int eString = (int)DataTypes.enuSDTypeCodes.TypeString; }

    public static class ControlHelpers
    {
        public static class TypeCode { public const int SDString = (int)DataTypes.enuSDTypeCodes.TypeString; }
    }
}
