/*
 * Defines the numeric type codes that must match the object list content codes, and binds many
 * extra names to them, so that code naming a type by a database, UI or library term gets the same
 * number. The enum is based on uint. Each extra name is an ordinary member whose value equals an
 * earlier code, so Int, Integer and TypeInt32 all compare equal as 9. Codes 101 to 124 stand for
 * types that no shared code covers, and they never collide with the shared codes.
 */
namespace ZallaFen
{
    /// <summary>
    /// Serves only as a container for the nested constants and enum; it has no instance state.
    /// </summary>
    public class DataTypes
    {
        // Type code name the forms assign to a text box's TypeCode.
        public static class TxBoxType { public const int String = (int)enuSDTypeCodes.TypeString; }

        #region Global definitions

        #region enum enuSDTypeCodes

        //The type codes must be identical with that of ObjecList.Content
        public enum enuSDTypeCodes : uint
        {
            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcObject
            /// </summary>
            TypeObject = 1,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcBoolean
            /// </summary>
            TypeBoolean = 3,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcInt16
            /// </summary>
            TypeInt16 = 7,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcInt32
            /// </summary>
            TypeInt32 = 9,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcInt64
            /// </summary>
            TypeInt64 = 11,
            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcUInt64
            /// </summary>
            TypeUInt64 = 12,


            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcSingle
            /// </summary>
            TypeSingle = 13,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcDouble
            /// </summary>
            TypeDouble = 14,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcDecimal
            /// </summary>
            TypeDecimal = 15,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcDateTime
            /// </summary>
            TypeDateTime = 16,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcString
            /// </summary>
            TypeString = 18,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcDateOrNull;
            /// </summary>
            TypeDateOrNull = 25,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcTime
            /// </summary>
            TypeTime = 26,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcDate
            /// </summary>
            TypeDate = 27,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcDateTimeOrNull
            /// </summary>
            TypeDateTimeOrNull = 29,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcUcaseString
            /// </summary>
            TypeUcaseString = 24,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcMemo
            /// </summary>
            TypeMemo = 28,

            /// <summary>
            /// ZenlaVikLib3.sdObjectList.enuTypeCodes.twcEncryptedString
            /// </summary>
            TypeEncryptedString = 36,
            // names the callers use for the same codes
            Boolean = TypeBoolean, Bool = TypeBoolean,
            /// <summary>
            /// These names add no new values: casts and Enum.IsDefined accept them, but turning a
            /// value back into text with ToString may return any name bound to that number, so code
            /// must not expect the Type... name back.
            /// </summary>
            Int16 = TypeInt16, Short = TypeInt16,
            Int32 = TypeInt32, Integer = TypeInt32, IntValue = TypeInt32,
            Int64 = TypeInt64, Long = TypeInt64, LongValue = TypeInt64,
            Single = TypeSingle, SingleValue = TypeSingle,
            Double = TypeDouble, DoubleValue = TypeDouble,
            Decimal = TypeDecimal, Currency = TypeDecimal,
            DateTime = TypeDateTime,
            DateTimeNullable = TypeDateTimeOrNull,
            /// <summary>
            /// Date and DateOnly are different codes: Date is 27 (TypeDate), while DateOnly is 25
            /// (TypeDateOrNull).
            /// </summary>
            Date = TypeDate, DateOnly = TypeDateOrNull,
            Time = TypeTime,
            // further names of the main program for these codes
            None = 0, Unknown = None,
            Logical = TypeBoolean, SDBoolean = TypeBoolean, sdtBoolean = TypeBoolean,
            SmallInt = TypeInt16, TinyInt = TypeInt16,
            /// <summary>
            /// Some names here differ from names further down only in letter case, yet carry other
            /// codes: SDInt is 9 while SDINT is 113, and SDDate is 27 while SDDATE is 110. A
            /// case-sensitive lookup by name keeps them apart; one that ignores case cannot.
            /// </summary>
            Int = TypeInt32, C_Integer = TypeInt32, SDInt = TypeInt32, SDSInteger = TypeInt32, strInt = TypeInt32, PriceUnit = TypeInt32,
            LongNumber = TypeInt64,
            Real = TypeSingle,
            /// <summary>
            /// Every name on this line and the next resolves to 14, the double code, so each
            /// compares equal to TypeDouble.
            /// </summary>
            Float = TypeDouble, SDFloat = TypeDouble, SDDouble = TypeDouble, SDDouble1000 = TypeDouble, DataTypeDouble = TypeDouble, typeG_Double = TypeDouble, cDouble3Dec = TypeDouble,
            CheckForInteger = TypeDouble, CheckIfNum = TypeDouble, Quantity = TypeDouble, PP_DefaultValue = TypeDouble, strPercent = TypeDouble,
            /// <summary>
            /// The money and price names resolve to 15, so they compare equal to TypeDecimal and
            /// not to TypeDouble.
            /// </summary>
            Curr = TypeDecimal, CurrDecDot = TypeDecimal, Money = TypeDecimal, Price = TypeDecimal, SDCurrency = TypeDecimal, SDSCurrency = TypeDecimal,
            DecimalType_Custom = TypeDecimal, Decimal_w = TypeDecimal, AmountsWithFactor4Digits = TypeDecimal, PP_CalcPrice = TypeDecimal,
            Datetime = TypeDateTime, dtDateTime = TypeDateTime, SmallDateTime = TypeDateTime, SqlDateTime = TypeDateTime,
            SDDate = TypeDate, SDSDate = TypeDate, HourMin = TypeTime,
            /// <summary>
            /// All these SQL and string names resolve to 18; only the upper-case SDSTRING below has
            /// its own code, 106.
            /// </summary>
            String = TypeString, Str = TypeString, cString = TypeString, strText = TypeString, VarChar = TypeString, Varchar = TypeString, NVarChar = TypeString,
            NonUnicodeString = TypeString, Datatype_String = TypeString, SDSStringDynLen = TypeString, enuSDTypeSDString = TypeString,
            /// <summary>
            /// Text maps to the memo code 28, not to the string code 18.
            /// </summary>
            Text = TypeMemo,
            // codes the callers name that none of the values above stands for
            Byte = 101, TimeSpan = 102, SingleRangeValue = 103, LongRangeValue = 104, DoubleRangeValue = 105, SDSTRING = 106, SDMEMO = 107, SDTIME = 108, SDBIG_TIME = 109, SDDATE = 110, SDTIMESTAMP = 111, SDSMALLINT = 112, SDINT = 113, SDMONEY = 114, SDLARGEINT = 115, SDDOUBLE = 116, SDFLOAT = 117, SDBCD = 118, SDFMTBCD = 119, SDBLOB = 120, SDBYTES = 121, SDVARBYTES = 122, SDGRAPHIC = 123, SDGUID = 124
        }
        #endregion

        #endregion





    }
}
