namespace ZallaFen.Controls
{
    public static class ControlTypes
    {
        // Type codes the data controls take.
        public static class TypeCode
        {
            public const DataTypes.enuSDTypeCodes SDString = DataTypes.enuSDTypeCodes.TypeString;
        }
    }
}
