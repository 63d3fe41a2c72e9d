/*
 * Exposes the assembly held in _mAssembly; Dispose here is empty and releases nothing.
 */
using System;
using System.Reflection;

namespace ZallaFen
{
    public partial class AssemblyHelper : IDisposable
    {
        public Assembly Assembly { get { return this._mAssembly; } }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
