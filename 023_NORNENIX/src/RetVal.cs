/*
 * Pairs a pass flag with a status text and an integer error code, built directly or through the
 * static Error and OK factories.
 */
namespace NORNENIX
{
    public class RetVal
    {
        private string m_status;
        private int m_errorcode;
        private bool m_passed;

        /// <summary>
        /// Non-zero codes for failures; zero is used both on success and by the code-less Error
        /// overload.
        /// </summary>
        public static class Err_codes
        {
            public const int GENERAL_ERROR = 1;
            public const int RECEIPT_NOT_CORRECT = 2;
            public const int SIGNATURE_INVALID = 3;
        }

        public int ErrorCode { get { return m_errorcode; } set { m_errorcode = value; } }
        public bool Passed { get { return m_passed; } set { m_passed = value; } }
        public string Status { get { return m_status; } set { m_status = value; } }

        public RetVal()
        {

        }

        public RetVal(bool passed, string status = "passed", int errorcode = 0)
        {
            m_passed = passed;
            m_status = status;
            m_errorcode = errorcode;
        }

        public static RetVal Error(string text, int code)
        {
            return new RetVal(false, text, code);
        }

        public static RetVal Error(string text)
        {
            // The code is 0 here, the same as on success, so Passed is the field that tells
            // failure apart.
            return new RetVal(false, text, 0);
        }

        public static RetVal OK()
        {
            // Status defaults to "passed" and ErrorCode to 0.
            return new RetVal(true);
        }

        public static RetVal OK(string msg)
        {
            return new RetVal(true, msg);
        }
    }
}
