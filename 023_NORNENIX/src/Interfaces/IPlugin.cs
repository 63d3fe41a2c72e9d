/*
 * Defines the contract between a card plugin and its IPluginHost. The plugin identifies itself and
 * exposes per-reader card operations. Each operation returns true or false and delivers its data
 * through out parameters, so callers must check the bool before using the output.
 */
using System;

namespace NORNENIX.Interfaces
{
    public interface IPlugin
    {
        // References to host object
        IPluginHost Host { get; set; }

        // Information about the plugin
        string Name { get; set; }
        string Version { get; set; }
        string Description { get; set; }

        // Command to execute:
        // false: something unexpected happend (exception for example)
        // true:  command has returned it's status
        bool ExecuteCommand(
            string readerName,
            byte[] command,
            out byte[] response);

        bool GetPublicCertificateBlop(
            string readerName,
            out string base64certificate);

        bool GetReaders(out string[] readers);

        bool GetSerialNumber(
            string readerName,
            out byte[] response);

        bool SignData(
            string readerName,
            byte[] data,
            out byte[] signature,
            string pin);

    }
}
