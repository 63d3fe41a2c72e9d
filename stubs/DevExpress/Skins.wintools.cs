// Stand-in for DevExpress.LookAndFeel (DevExpress is not served by any registry here): ZenlaVikUpdater disposes the look and feel it shows its error with, beside Skins.cs.
using System;

namespace DevExpress.LookAndFeel
{
    public partial class UserLookAndFeel : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
