/*
 * Runs AES-256 as a byte-wise stream cipher: each 16-byte counter block is encrypted with plain
 * AES in ECB mode to make key stream, and the data is XORed with that key stream.
 * Aes256CounterMode holds the starting counter and a configured AesManaged, and both
 * CreateEncryptor and CreateDecryptor hand back a new CounterModeTransform. Each transform keeps
 * its own copy of the counter plus the unused part of the current key-stream block, so calls on
 * one transform continue a single stream.
 */
using System;
using System.Security.Cryptography;

namespace NORNENIX
{
    /// <summary>
    /// AES-256 in counter mode (the RKSV turnover counter encryption): the key stream is the AES
    /// (ECB) encryption of a 16-byte counter that starts at the given IV and counts up big-endian
    /// per block; data is XORed with it, so encrypting and decrypting are the same.
    /// </summary>
    public class Aes256CounterMode : SymmetricAlgorithm
    {
        private readonly byte[] mCounter;
        private readonly AesManaged mAes;

        public Aes256CounterMode(byte[] counter)
        {
            if (counter == null) throw new ArgumentNullException("counter");
            if (counter.Length != 16) throw new ArgumentException("The counter must be 16 bytes long.");
            // Cloned so that later changes to the caller's array do not shift the stream start.
            mCounter = (byte[])counter.Clone();
            mAes = new AesManaged { Mode = CipherMode.ECB, Padding = PaddingMode.None, KeySize = 256 };
        }

        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] ignoredIV)
        {
            // Each transform gets a fresh copy of the starting counter, so every encryptor or
            // decryptor begins at the same key-stream position.
            return new CounterModeTransform(mAes, rgbKey, mCounter);
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] ignoredIV)
        {
            return new CounterModeTransform(mAes, rgbKey, mCounter);
        }

        public override void GenerateKey()
        {
            mAes.GenerateKey();
        }

        public override void GenerateIV()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) mAes.Dispose();
            base.Dispose(disposing);
        }
    }

    public class CounterModeTransform : ICryptoTransform
    {
        /// <summary>
        /// Advanced after every key-stream block, which is why CanReuseTransform is false.
        /// </summary>
        private readonly byte[] mCounter;
        private readonly ICryptoTransform mCounterEncryptor;
        private readonly byte[] mKeyStream = new byte[16];
        /// <summary>
        /// Starting at 16 marks the key stream as used up, so the very first byte triggers
        /// generation of a block.
        /// </summary>
        private int miUsed = 16;

        public CounterModeTransform(SymmetricAlgorithm aes, byte[] key, byte[] counter)
        {
            if (key == null || key.Length != 32) throw new ArgumentException("AES-256 needs a 32-byte key.");
            mCounter = (byte[])counter.Clone();
            // ECB does not use the IV, so the zero array only satisfies the call's signature.
            mCounterEncryptor = aes.CreateEncryptor(key, new byte[16]);
        }

        public int InputBlockSize { get { return 1; } }
        public int OutputBlockSize { get { return 1; } }
        public bool CanTransformMultipleBlocks { get { return true; } }
        public bool CanReuseTransform { get { return false; } }

        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            for (int i = 0; i < inputCount; i++)
            {
                if (miUsed == 16)
                {
                    // Encrypts the current counter into the key-stream buffer.
                    mCounterEncryptor.TransformBlock(mCounter, 0, 16, mKeyStream, 0);
                    // Big-endian increment with carry, e.g. a counter ending 00 FF becomes 01 00;
                    // an all-FF counter wraps to all zeros when the loop runs past index 0.
                    for (int j = 15; j >= 0 && ++mCounter[j] == 0; j--) { }
                    miUsed = 0;
                }
                // Key-stream position carries over between calls, so data split over several
                // TransformBlock calls gives the same bytes as one call.
                outputBuffer[outputOffset + i] = (byte)(inputBuffer[inputOffset + i] ^ mKeyStream[miUsed++]);
            }
            return inputCount;
        }

        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            // Shares the same counter and key-stream state, so the final block continues where
            // TransformBlock stopped.
            byte[] output = new byte[inputCount];
            TransformBlock(inputBuffer, inputOffset, inputCount, output, 0);
            return output;
        }

        public void Dispose()
        {
            mCounterEncryptor.Dispose();
        }
    }
}
