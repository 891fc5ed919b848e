using System;
using System.IO;

namespace NewBaron.Encryption
{
    /// <summary>
    /// Decrypts the downloaded music pack. The pack's cipher and key are not part of this
    /// program, so nothing can be decrypted: every call fails, and DownloadContentScreen shows
    /// its failure text.
    /// </summary>
    public class EncryptionManager
    {
        public void DecryptFromStreamToStream(Stream encryptedStream, Stream decryptedStream, Action<string> reportStatus)
        {
            throw new NotSupportedException("The music pack cannot be decrypted: its cipher and key are not part of this program.");
        }
    }
}
