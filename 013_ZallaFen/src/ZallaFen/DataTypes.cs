namespace ZallaFen
{
    public class DataTypes
    {
        public enum enuPsTypeCodes : uint
        {
            /// <summary>
            /// These codes are not contiguous; the numbers are fixed values and must not be
            /// renumbered.
            /// </summary>
            TypeObject = 1,				// !!! OBSOLETE OBSOLETE OBSOLETE OBSOLETE OBSOLETE OBSOLETE OBSOLETE OBSOLETE
            TypeBoolean = 3,
            TypeInt16 = 7,
            TypeInt32 = 9,
            TypeInt64 = 11,
            TypeSingle = 13,
            TypeDouble = 14,
            TypeDecimal = 15,
            TypeDateTime = 16,
            TypeString = 18,            // !!! OBSOLETE OBSOLETE OBSOLETE OBSOLETE OBSOLETE OBSOLETE OBSOLETE OBSOLETE
            TypeDateOrNull = 25,
            TypeTime = 26,
            TypeDate = 27,
            TypeDateTimeOrNull = 29,

            TypeUcaseString = 24,
            TypeMemo = 28,
            TypeEncryptedString = 36,
       }
    }
}
