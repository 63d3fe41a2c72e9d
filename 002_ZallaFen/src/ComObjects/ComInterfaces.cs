/*
 * Declares two COM interfaces by their interface IDs, so a COM object can be cast to them and
 * asked for its ITypeInfo.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ZallaFen.ComObjects
{
    // The COM interfaces RunningObjects asks a running object for its type information.
    [ComImport, Guid("B196B283-BAB4-101A-B69C-00AA00341D07"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProvideClassInfo
    {
        ITypeInfo GetClassInfo();
    }

    /// <summary>
    /// Calls bind to vtable slots in declaration order, so these leading IDispatch methods must
    /// stay first and in this order.
    /// </summary>
    [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDispatch
    {
        /// <summary>
        /// The native out parameter becomes the return value; a failing HRESULT is raised as an
        /// exception.
        /// </summary>
        int GetTypeInfoCount();

        ITypeInfo GetTypeInfo(int iTInfo, int lcid);
    }
}
