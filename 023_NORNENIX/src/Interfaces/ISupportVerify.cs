using System;

namespace NORNENIX.Interfaces
{
    /// <summary>
    /// Interface für den Host bzw. für Verifizierungsplugins
    /// </summary>
    public interface ISupportVerify
    {
        string Description { get; set; }

        IPluginHost Host { get; set; }

        string Name { get; set; }

        string Version { get; set; }

        /// <summary>
        /// prüft ob die Signatur zu den Daten passt
        /// </summary>
        /// <param name="data">Daten</param>
        /// <param name="signature">Signatur</param>
        /// <param name="publicKey">Schlüssel</param>
        bool VerifyData(byte[] data, byte[] signature, byte[] publicKey);
    }
}
