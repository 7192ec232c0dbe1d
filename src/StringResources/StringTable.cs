/*
 * Loads one manifest resource, decodes it through StreamDecoder into StringData once per process,
 * and serves strings from it by byte offset. Each entry is a length prefix followed by that many
 * bytes of UTF-16 text, which is returned interned.
 */
namespace StringResources {
    
    
    internal class StringTable {
        
        internal static readonly byte[] StringData;
        
        static StringTable() {
            if ((StringData == null)) {
                string resourceName = "QWR2aWtHb0RhZGR5QmtwJA==";
                byte[] nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                System.IO.Stream resourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                StringData = StreamDecoder.Decompress(((long)(97)), resourceStream);
            }
        }
        
        public StringTable() {
        }
        
        /// <summary>
        /// The top bits of the first byte set the prefix size: 0 gives a 1-byte length up to 127,
        /// 10 a 2-byte length of 14 bits, and 11 a 4-byte length of 30 bits. Example: 0x81 0x04
        /// gives (0x01 &lt;&lt; 8) | 0x04 = 260 bytes, which is 130 characters, since the length
        /// counts bytes.
        /// </summary>
        internal static string DecodeString(int offset) {
            int length = 0;
            if (((StringData[offset] & 128) 
                        == 0)) {
                length = StringData[offset];
                offset = (offset + 1);
            }
            else {
                if (((StringData[offset] & 64) 
                            == 0)) {
                    length = ((StringData[offset] & -129) 
                                << 8);
                    length = (length 
                                | StringData[(offset + 1)]);
                    offset = (offset + 2);
                }
                else {
                    length = ((StringData[offset] & -193) 
                                << 24);
                    length = (length 
                                | ((StringData[(offset + 1)] << 16) 
                                | ((StringData[(offset + 2)] << 8) 
                                | StringData[(offset + 3)])));
                    offset = (offset + 4);
                }
            }
            if ((length < 1)) {
                return string.Empty;
            }
            string text = System.Text.Encoding.Unicode.GetString(StringData, 
                    offset, length);
            return string.Intern(text);
        }
    }
}
