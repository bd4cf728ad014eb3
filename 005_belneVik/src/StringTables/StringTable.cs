/*
 * Holds 138 fixed strings packed into one byte array, and decodes each one on its first request
 * and caches it. The static constructor transforms the whole array once, in place, by XORing each
 * byte with its own index and 0xaa, which leaves UTF-8 bytes. Each GetStringN returns cache slot N
 * if it is filled. Otherwise it calls DecodeString with a fixed byte offset and length, and
 * DecodeString decodes that slice and stores it in slot N. The slices lie end to end, each
 * starting where the one before it ends, so an offset and its length can only change together.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace StringTables
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    class StringTable
    {
        /// <summary>
        /// Indexed by getter number. Every slot starts null and is filled the first time its getter
        /// runs, and is never cleared after that. The size of 138 covers indices 0 through 137, so
        /// adding a getter also means enlarging this array.
        /// </summary>
        internal static string[] StringCache;
        /// <summary>
        /// Until the static constructor finishes, this holds transformed bytes. After that it holds
        /// the plain UTF-8 bytes of every string, back to back. DecodeString reads it without
        /// transforming anything, so the array must not be transformed a second time or reassigned.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// The runtime runs this once, before any static member is first used. Every getter
        /// therefore sees the array already restored and can never read the raw stored values.
        /// </summary>
        static StringTable()
        {
            // The length must be one more than the highest index passed to DecodeString. The
            // highest is 137, from GetString137.
            StringCache = new string[138];
            // The values as written are not readable UTF-8 text; they become text only after the
            // loop below. To change a string, encode it as UTF-8 and XOR each byte with the mask
            // for the position where it will sit.
            EncodedBytes = new byte[]
            {
                206,199,196,204,214,202,205,221,203,200,197,216,
                150,137,148,139,138,248,212,208,219,209,200,250,
                199,218,212,245,226,223,209,149,233,231,225,236,
                224,251,172,228,230,163,233,242,166,193,229,243,
                245,233,241,237,251,220,253,233,247,244,255,227,
                255,242,231,209,139,159,137,144,151,150,149,192,
                175,174,205,133,130,199,172,173,192,150,149,195,
                141,140,167,160,165,154,158,149,153,128,135,213,
                140,162,186,172,185,174,160,161,226,143,175,162,
                167,171,168,188,250,142,182,170,171,175,172,178,
                160,167,181,181,252,249,177,173,79,69,92,65,98,70,
                66,70,97,81,69,64,82,66,4,99,83,73,93,78,95,83,80,
                29,64,70,92,84,69,23,81,71,120,100,122,91,107,98,
                99,123,103,35,70,104,116,98,115,100,118,119,56,107,
                107,115,121,110,50,118,98,99,121,101,68,122,29,14,
                26,44,24,10,2,25,47,42,41,35,37,0,47,38,59,42,61,56,
                14,24,48,73,6,25,60,69,6,56,2,20,6,0,6,123,44,59,28,
                40,22,52,111,119,14,42,19,119,52,22,9,110,13,62,31,
                101,36,56,103,51,14,124,19,4,251,200,241,227,201,
                196,253,248,243,149,238,150,141,234,220,157,221,
                232,241,220,215,247,237,233,128,241,221,132,241,
                134,205,240,224,248,252,211,246,231,230,235,203,228,
                198,181,214,233,225,253,246,170,209,170,239,206,
                254,231,170,247,244,225,247,237,223,255,175,160,141,
                222,129,151,160,186,201,215,132,130,205,208,142,179,
                206,143,171,187,143,187,140,133,148,154,146,201,167,
                165,155,182,167,179,249,144,132,252,135,189,173,251,
                177,153,138,172,240,159,232,240,247,172,231,141,143,
                242,249,161,134,139,227,129,162,165,104,109,70,89,
                109,87,103,106,110,98,106,79,116,74,102,108,83,80,
                119,118,110,11,82,115,124,122,124,127,115,82,95,70,
                83,91,49,126,86,93,71,59,122,117,99,113,99,55,79,86,
                46,119,125,40,122,88,120,82,119,69,125,92,115,46,125,
                100,44,19,6,70,41,87,56,14,90,49,44,41,34,43,43,53,
                53,26,32,8,4,56,42,69,11,24,68,22,15,60,91,36,101,50,
                4,42,41,126,120,55,55,27,21,2,10,44,21,125,31,34,33,
                56,10,26,45,4,31,17,17,100,101,3,61,96,242,146,199,
                196,223,213,195,230,237,237,227,227,238,158,144,151,
                212,194,243,227,253,197,143,233,132,193,137,240,222,
                248,205,250,230,186,219,240,201,187,246,166,200,210,
                201,197,199,214,197,199,188,197,190,209,202,203,204,
                193,225,251,245,253,250,203,251,229,143,133,180,138,
                129,130,129,140,140,135,194,130,142,149,139,136,159,
                214,145,151,157,144,155,147,155,135,159,209,147,147,
                147,144,231,162,166,185,188,166,186,172,182,166,224,
                167,175,181,161,163,181,163,245,169,172,182,170,188,
                166,182,253,166,191,185,176,186,93,11,65,76,86,95,64,
                66,80,70,79,81,67,85,69,8,74,73,81,79,95,75,89,29,28,
                86,72,84,19,6,99,80,104,73,122,102,121,124,105,127,
                75,110,112,47,73,119,97,107,88,105,119,110,109,122,
                110,77,96,124,115,116,101,100,60,60,2,31,28,25,29,7,
                24,25,18,48,15,7,18,16,5,23,31,39,53,16,29,13,19,14,
                29,21,4,45,33,30,26,17,37,60,59,21,29,39,41,33,46,
                31,1,50,53,40,39,44,59,47,49,54,48,44,0,8,32,63,17,
                34,37,56,55,60,203,223,193,198,192,220,240,241,247,
                208,197,211,229,207,203,204,217,222,232,203,209,216,
                213,217,233,225,213,213,223,197,209,214,254,228,250,
                212,174,203,229,236,238,163,186,161,218,227,246,236,
                236,254,234,234,194,241,250,249,224,250,230,244,228,
                185,231,236,153,133,142,141,156,134,154,136,144,205,
                147,152,149,198,186,239,240,186,154,150,136,154,220,
                143,135,159,149,130,214,147,155,144,185,235,166,166,
                186,239,175,162,172,165,175,179,171,231,176,170,250,
                152,243,242,254,173,185,186,167,191,177,163,246,178,
                172,165,88,78,91,90,71,64,66,13,81,90,78,85,71,95,74,
                67,94,73,81,79,91,77,4,19,10,29,8,31,14,13,1,6,72,98,
                124,74,97,98,105,121,119,87,111,115,116,98,106,113,
                88,114,108,77,113,109,110,120,124,103,97,115,127,99,
                96,122,24,25,13,7,26,27,30,12,12,16,13,8,21,20,13,10,
                20,86,28,24,27,18,19,19,22,22,28,4,17,18,16,3,63,49,
                45,15,60,32,63,57,21,42,50,36,35,42,49,41,63,8,48,56,
                44,58,61,39,51,21,34,52,51,57,49,33,249,196,221,197,
                221,202,201,198,140,137,212,143,194,198,208,225,211,
                201,221,218,202,208,206,196,225,214,194,199,211,197,
                247,218,228,237,225,238,194,224,227,230,247,243,160,
                233,233,244,240,235,251,246,253,185,190,249,253,244,
                254,246,244,216,229,219,251,242,131,133,141,141,189,
                160,170,185,181,162,178,164,186,137,144,141,182,146,
                150,146,162,187,157,137,147,178,128,152,214,156,145,
                140,234,162,187,233,160,186,160,161,173,168,150,177,
                168,148,161,183,172,178,187,188,153,186,168,169,187,
                189,183,241,162,191,177,245,73,68,70,79,71,72,12,75,
                80,76,77,1,82,79,65,5,73,94,74,79,91,77,28,74,83,64,
                16,66,67,84,87,80,121,120,110,124,98,35,44,76,103,
                112,75,100,127,39,57,37,54,59,89,124,109,86,74,61,47,
                51,60,49,87,114,103,81,11,31,9,47,7,3,9,77,95,67,85,
                81,86,82,84,81,61,30,12,13,23,17,27,93,6,27,21,81,21,
                24,26,19,35,44,104,47,60,32,33,109,54,43,37,97,53,34,
                54,51,63,41,120,63,63,54,48,56,54,115,49,55,34,50,38,
                117,138,217,205,221,220,198,201,222,229,198,212,213,
                207,201,195,133,206,211,221,153,221,208,210,219,219,
                212,144,215,196,216,217,149,254,227,237,169,253,234,
                254,251,231,241,160,231,231,238,232,224,254,183,184,
                212,255,244,245,243,245,179,228,249,243,183,247,250,
                132,141,129,142,206,131,131,138,194,144,148,147,143,
                137,131,197,156,154,145,149,155,155,162,213,174,151,
                139,192,218,196,137,169,228,226,179,250,179,147,168,
                182,243,239,243,188,226,237,238,239,141,178,182,189,
                177,168,175,154,159,135,251,252,190,191,135,176,68,
                79,8,93,70,74,12,94,86,76,80,1,67,81,65,75,78,27,76,
                86,30,105,108,115,18,64,85,67,64,94,87,80,90,121,103,
                113,119,93,105,124,119,102,115,117,85,115,107,117,73,
                126,118,125,62,107,116,120,50,112,101,98,98,120,121,
                53,9,4,6,15,7,8,76,30,22,12,16,65,3,17,1,11,14,91,12,
                22,94,41,44,51,82,0,21,3,0,30,23,16,25,63,39,57,15,60,
                53,35,33,121,96,2,51,53,54,32,52,47,120,15,46,44,124,
                52,33,115,62,62,34,119,49,45,195,216,220,253,198,202,
                140,251,242,237,128,210,195,213,210,204,217,222,152,
                202,202,222,200,216,146,218,195,145,213,223,213,219,
                237,226,230,238,174,251,227,173,227,163,238,228,241,
                167,247,241,251,239,253,181,190,209,249,233,212,250,
                252,229,243,229,166,193,159,133,187,140,156,153,133,
                142,135,195,163,137,131,132,143,161,136,146,142,156,
                140,177,153,137,180,154,156,133,147,133,198,161,191,
                165,155,172,188,185,165,174,167,227,132,179,175,177,
                161,183,250,230,248,155,171,182,176,169,255,186,190,
                241,246,247,176,167,67,93,77,91,14,89,73,95,81,74,79,
                79,28,7,109,75,73,79,89,85,82,90,88,29,103,67,84,80,
                66,82,20,91,108,111,122,96,120,106,126,45,102,113,105,
                119,99,117,77,107,105,111,121,117,114,63,114,123,118,
                97,121,103,115,101,52,113,24,2,30,12,28,67,76,29,3,
                23,8,65,4,18,13,9,14,18,22,89,26,13,21,11,23,1,80,23,
                31,27,17,6,106,38,33,58,61,38,34,42,110,99,35,32,40,
                96,48,101,51,53,43,45,63,51,48,125,28,21,112,53,36,
                62,34,48,216,232,199,217,215,143,194,203,198,209,
                201,215,195,213,138,214,195,200,152,223,223,214,208,
                216,214,185,249,223,197,195,213,217,230,171,230,239,
                234,253,229,251,231,241,160,229,244,238,242,224,232,
                187,254,240,240,246,239,245,247,247,194,244,241,254,
                231,225,143,153,200,135,136,139,158,132,148,134,146,
                193,128,134,141,137,159,159,182,156,138,185,149,145,
                134,150,130,195,162,130,154,166,175,185,190,160,173,
                170,236,158,182,162,178,181,135,180,189,171,185,149,
                189,173,152,182,176,169,183,161,226,133,163,185,135,
                176,88,93,65,74,75,15,127,89,67,81,84,96,85,94,74,70,
                26,72,93,75,72,90,78,29,91,67,16,88,69,23,90,64,102,
                103,38,92,96,102,98,126,118,98,108,109,38,105,98,97,
                104,114,110,124,108,75,116,120,50,112,127,127,112,
                126,115,53,26,25,7,31,7,11,9,31,66,10,14,8,18,14,5,9,
                19,1,25,13,23,16,18,93,20,18,25,29,19,19,58,16,62,60,
                39,59,37,111,37,62,98,45,47,53,102,38,50,36,51,55,57,
                59,50,58,27,56,38,39,57,63,49,119,32,61,207,139,203,
                198,192,201,197,202,130,197,210,206,203,135,208,205,
                223,155,203,220,204,201,217,207,146,213,209,216,218,
                210,208,194,227,229,236,230,249,252,186,185,245,234,
                238,229,233,240,247,182,168,210,235,215,251,235,235,
                242,224,248,209,231,247,254,248,244,136,135,141,187,
                139,140,137,132,148,134,192,149,142,130,196,134,149,
                149,150,156,157,139,149,146,156,211,130,148,135,130,
                145,134,190,132,166,153,161,184,169,191,135,181,165,
                175,178,164,165,166,178,190,155,182,176,177,185,190,
                166,186,191,191,246,190,167,245,76,74,65,69,93,90,79,
                78,71,80,83,113,79,73,67,5,26,90,94,77,91,77,28,79,71,
                93,16,69,94,82,20,69,120,100,112,112,46,92,105,99,102,
                35,116,105,99,39,113,118,127,59,123,108,109,107,115,
                112,50,112,127,127,112,126,115,53,15,29,13,7,26,79,
                24,2,66,23,8,4,70,23,22,10,2,2,88,9,18,10,27,20,28,0,
                35,5,23,5,0,85,58,57,39,49,55,111,46,52,98,32,53,50,50,
                40,41,101,57,52,54,63,55,56,102,125,1,39,49,35,34,27,
                59,58,193,194,198,206,142,218,220,141,214,203,197,129,
                213,194,214,211,223,201,152,209,209,204,200,211,211,
                222,213,145,208,214,221,217,239,239,164,169,194,224,
                227,230,235,237,231,161,243,247,164,241,242,254,184,
                234,251,237,234,248,224,179,248,254,229,227,250,244,
                135,142,200,143,143,134,128,136,134,195,130,132,128,
                136,150,128,218,137,141,151,222,139,148,152,210,131,
                130,158,142,142,212,166,175,165,172,233,186,167,169,
                237,167,181,165,175,178,231,176,170,250,175,176,188,
                254,175,174,178,170,170,240,161,186,162,179,188,68,88,
                124,65,75,15,92,95,77,87,79,66,73,75,4,65,85,94,75,25,
                80,80,72,29,87,75,89,66,66,27,20,102,126,106,122,125,
                46,127,126,98,122,122,58,33
            };
            // Each position gets its own mask, so the same character stored at two different
            // positions appears as two different byte values.
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // XOR undoes itself: applying i ^ 0xaa to a stored byte gives back the byte that
                // was masked with it. The int result is cast to byte, so only the low eight bits
                // of i count. For i = 5 the mask is 5 ^ 0xaa = 0xaf. For i = 261 (0x105) the low
                // byte is again 0x05, so the mask is again 0xaf. The masks therefore repeat every
                // 256 positions.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 0xaa);
            }
        }
        /// <summary>
        /// Decodes length bytes starting at offset and stores the result in cache slot index. It
        /// does not look at the cache itself; each getter skips the call by checking its slot with
        /// ??. The three arguments are independent, so a wrong index would store a string in
        /// another getter's slot.
        /// </summary>
        private static String DecodeString(int index, int offset, int length)
        {
            // Offset and length count bytes, not characters, so a slice holding multi-byte
            // characters gives a string shorter than its byte length. If offset plus length runs
            // past the array, this throws ArgumentOutOfRangeException and nothing is cached. A
            // byte sequence that is not valid UTF-8 becomes the U+FFFD replacement character
            // rather than an exception.
            String value = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // This write is not locked. Two threads calling the same getter for the first time can
            // both decode and each store an equal string, and later callers get whichever write
            // came last.
            StringCache[index] = value;
            // Returns the local value instead of reading the slot again, so a concurrent write to
            // the same slot cannot change what this call returns.
            return value;
        }
        public static String GetString0()
        {
            // Every getter follows this pattern: ?? returns the cached string if the slot is
            // non-null, and otherwise decodes it. This one reads bytes 0 through 2.
            return StringCache[0] ?? DecodeString(0, 0, 3);
        }
        public static String GetString1()
        {
            // The offset 3 is GetString0's offset 0 plus its length 3, showing that each slice
            // begins where the previous one ends.
            return StringCache[1] ?? DecodeString(1, 3, 3);
        }
        public static String GetString2()
        {
            // Covers bytes 6 through 11 (6 + 6 = 12), which is why GetString3 starts at 12.
            return StringCache[2] ?? DecodeString(2, 6, 6);
        }
        public static String GetString3()
        {
            return StringCache[3] ?? DecodeString(3, 12, 5);
        }
        public static String GetString4()
        {
            // Bytes 17 through 26, so the single byte at 27 belongs to GetString5.
            return StringCache[4] ?? DecodeString(4, 17, 10);
        }
        public static String GetString5()
        {
            // A one-byte slice always decodes to exactly one character: an ASCII character if the
            // byte is below 0x80, and otherwise the replacement character.
            return StringCache[5] ?? DecodeString(5, 27, 1);
        }
        public static String GetString6()
        {
            // Starts at 28, which is 27 plus GetString5's single byte, and takes 17 bytes, ending
            // just before 45.
            return StringCache[6] ?? DecodeString(6, 28, 17);
        }
        public static String GetString7()
        {
            return StringCache[7] ?? DecodeString(7, 45, 18);
        }
        public static String GetString8()
        {
            return StringCache[8] ?? DecodeString(8, 63, 4);
        }
        public static String GetString9()
        {
            // 67 + 19 = 86, the offset of GetString10.
            return StringCache[9] ?? DecodeString(9, 67, 19);
        }
        public static String GetString10()
        {
            // GetString10 and GetString11 each take one byte, at 86 and 87, so GetString12 starts
            // at 88.
            return StringCache[10] ?? DecodeString(10, 86, 1);
        }
        public static String GetString11()
        {
            return StringCache[11] ?? DecodeString(11, 87, 1);
        }
        public static String GetString12()
        {
            // The 36 bytes run from 88 through 123, and GetString13 picks up at 124.
            return StringCache[12] ?? DecodeString(12, 88, 36);
        }
        public static String GetString13()
        {
            return StringCache[13] ?? DecodeString(13, 124, 5);
        }
        public static String GetString14()
        {
            return StringCache[14] ?? DecodeString(14, 129, 7);
        }
        public static String GetString15()
        {
            // Two 27-byte slices in a row: 136 + 27 = 163 for GetString16, and 163 + 27 = 190 for
            // GetString17.
            return StringCache[15] ?? DecodeString(15, 136, 27);
        }
        public static String GetString16()
        {
            return StringCache[16] ?? DecodeString(16, 163, 27);
        }
        public static String GetString17()
        {
            // Length 0 decodes to an empty string and uses up no bytes. The empty string is
            // non-null, so ?? returns the cached value after the first call instead of decoding
            // again.
            return StringCache[17] ?? DecodeString(17, 190, 0);
        }
        public static String GetString18()
        {
            // Shares offset 190 with GetString17 because that slice used no bytes. This one covers
            // 190 through 199.
            return StringCache[18] ?? DecodeString(18, 190, 10);
        }
        public static String GetString19()
        {
            // The longest slice, 360 bytes from 200 through 559. Its mask starts at 200 ^ 0xaa =
            // 0x62 and, like every mask, repeats every 256 positions. The resulting string can be
            // shorter than 360 characters if any characters take more than one byte.
            return StringCache[19] ?? DecodeString(19, 200, 360);
        }
        public static String GetString20()
        {
            // 200 + 360 = 560, the first byte after GetString19.
            return StringCache[20] ?? DecodeString(20, 560, 1);
        }
        public static String GetString21()
        {
            return StringCache[21] ?? DecodeString(21, 561, 2);
        }
        public static String GetString22()
        {
            return StringCache[22] ?? DecodeString(22, 563, 4);
        }
        public static String GetString23()
        {
            return StringCache[23] ?? DecodeString(23, 567, 19);
        }
        public static String GetString24()
        {
            // 567 + 19 from GetString23 gives 586 for this single byte.
            return StringCache[24] ?? DecodeString(24, 586, 1);
        }
        public static String GetString25()
        {
            return StringCache[25] ?? DecodeString(25, 587, 6);
        }
        public static String GetString26()
        {
            return StringCache[26] ?? DecodeString(26, 593, 11);
        }
        public static String GetString27()
        {
            return StringCache[27] ?? DecodeString(27, 604, 4);
        }
        public static String GetString28()
        {
            return StringCache[28] ?? DecodeString(28, 608, 11);
        }
        public static String GetString29()
        {
            return StringCache[29] ?? DecodeString(29, 619, 7);
        }
        public static String GetString30()
        {
            // Bytes 626 through 641; GetString31 begins at 642.
            return StringCache[30] ?? DecodeString(30, 626, 16);
        }
        public static String GetString31()
        {
            return StringCache[31] ?? DecodeString(31, 642, 8);
        }
        public static String GetString32()
        {
            return StringCache[32] ?? DecodeString(32, 650, 5);
        }
        public static String GetString33()
        {
            return StringCache[33] ?? DecodeString(33, 655, 9);
        }
        public static String GetString34()
        {
            return StringCache[34] ?? DecodeString(34, 664, 4);
        }
        public static String GetString35()
        {
            return StringCache[35] ?? DecodeString(35, 668, 2);
        }
        public static String GetString36()
        {
            // 34 bytes from 670 through 703, followed by GetString37 at 704.
            return StringCache[36] ?? DecodeString(36, 670, 34);
        }
        public static String GetString37()
        {
            return StringCache[37] ?? DecodeString(37, 704, 5);
        }
        public static String GetString38()
        {
            return StringCache[38] ?? DecodeString(38, 709, 4);
        }
        public static String GetString39()
        {
            // 62 bytes from 713 through 774; 775 starts GetString40.
            return StringCache[39] ?? DecodeString(39, 713, 62);
        }
        public static String GetString40()
        {
            return StringCache[40] ?? DecodeString(40, 775, 11);
        }
        public static String GetString41()
        {
            return StringCache[41] ?? DecodeString(41, 786, 6);
        }
        public static String GetString42()
        {
            return StringCache[42] ?? DecodeString(42, 792, 18);
        }
        public static String GetString43()
        {
            return StringCache[43] ?? DecodeString(43, 810, 2);
        }
        public static String GetString44()
        {
            // 21 bytes from 812 through 832, then 833 for GetString45.
            return StringCache[44] ?? DecodeString(44, 812, 21);
        }
        public static String GetString45()
        {
            return StringCache[45] ?? DecodeString(45, 833, 12);
        }
        public static String GetString46()
        {
            // GetString46, 47 and 48 each take one byte, at 845, 846 and 847 in turn.
            return StringCache[46] ?? DecodeString(46, 845, 1);
        }
        public static String GetString47()
        {
            return StringCache[47] ?? DecodeString(47, 846, 1);
        }
        public static String GetString48()
        {
            return StringCache[48] ?? DecodeString(48, 847, 1);
        }
        public static String GetString49()
        {
            // 62 bytes from 848 through 909, so GetString50 starts at 910.
            return StringCache[49] ?? DecodeString(49, 848, 62);
        }
        public static String GetString50()
        {
            return StringCache[50] ?? DecodeString(50, 910, 8);
        }
        public static String GetString51()
        {
            return StringCache[51] ?? DecodeString(51, 918, 10);
        }
        public static String GetString52()
        {
            return StringCache[52] ?? DecodeString(52, 928, 8);
        }
        public static String GetString53()
        {
            return StringCache[53] ?? DecodeString(53, 936, 8);
        }
        public static String GetString54()
        {
            return StringCache[54] ?? DecodeString(54, 944, 10);
        }
        public static String GetString55()
        {
            return StringCache[55] ?? DecodeString(55, 954, 11);
        }
        public static String GetString56()
        {
            // 19 bytes from 965 through 983, then 984 for GetString57.
            return StringCache[56] ?? DecodeString(56, 965, 19);
        }
        public static String GetString57()
        {
            return StringCache[57] ?? DecodeString(57, 984, 7);
        }
        public static String GetString58()
        {
            return StringCache[58] ?? DecodeString(58, 991, 4);
        }
        public static String GetString59()
        {
            return StringCache[59] ?? DecodeString(59, 995, 9);
        }
        public static String GetString60()
        {
            return StringCache[60] ?? DecodeString(60, 1004, 5);
        }
        public static String GetString61()
        {
            return StringCache[61] ?? DecodeString(61, 1009, 8);
        }
        public static String GetString62()
        {
            return StringCache[62] ?? DecodeString(62, 1017, 7);
        }
        public static String GetString63()
        {
            // Begins at 1024, which is 1017 + 7 from GetString62. The low byte of 1024 is 0, so
            // the byte there was masked with plain 0xaa, the same as position 0. Where the masks
            // wrap has no effect on how slices are cut.
            return StringCache[63] ?? DecodeString(63, 1024, 8);
        }
        public static String GetString64()
        {
            return StringCache[64] ?? DecodeString(64, 1032, 2);
        }
        public static String GetString65()
        {
            return StringCache[65] ?? DecodeString(65, 1034, 1);
        }
        public static String GetString66()
        {
            return StringCache[66] ?? DecodeString(66, 1035, 4);
        }
        public static String GetString67()
        {
            // 21 bytes from 1039 through 1059, followed by GetString68 at 1060.
            return StringCache[67] ?? DecodeString(67, 1039, 21);
        }
        public static String GetString68()
        {
            return StringCache[68] ?? DecodeString(68, 1060, 16);
        }
        public static String GetString69()
        {
            return StringCache[69] ?? DecodeString(69, 1076, 7);
        }
        public static String GetString70()
        {
            return StringCache[70] ?? DecodeString(70, 1083, 9);
        }
        public static String GetString71()
        {
            return StringCache[71] ?? DecodeString(71, 1092, 21);
        }
        public static String GetString72()
        {
            return StringCache[72] ?? DecodeString(72, 1113, 15);
        }
        public static String GetString73()
        {
            return StringCache[73] ?? DecodeString(73, 1128, 2);
        }
        public static String GetString74()
        {
            return StringCache[74] ?? DecodeString(74, 1130, 10);
        }
        public static String GetString75()
        {
            // 60 bytes from 1140 through 1199; GetString76 uses 1200.
            return StringCache[75] ?? DecodeString(75, 1140, 60);
        }
        public static String GetString76()
        {
            return StringCache[76] ?? DecodeString(76, 1200, 10);
        }
        public static String GetString77()
        {
            return StringCache[77] ?? DecodeString(77, 1210, 16);
        }
        public static String GetString78()
        {
            return StringCache[78] ?? DecodeString(78, 1226, 3);
        }
        public static String GetString79()
        {
            return StringCache[79] ?? DecodeString(79, 1229, 3);
        }
        public static String GetString80()
        {
            // 48 bytes from 1232 through 1279, then 1280 for GetString81.
            return StringCache[80] ?? DecodeString(80, 1232, 48);
        }
        public static String GetString81()
        {
            return StringCache[81] ?? DecodeString(81, 1280, 8);
        }
        public static String GetString82()
        {
            // 1288 + 43 = 1331, the start of GetString83.
            return StringCache[82] ?? DecodeString(82, 1288, 43);
        }
        public static String GetString83()
        {
            return StringCache[83] ?? DecodeString(83, 1331, 35);
        }
        public static String GetString84()
        {
            return StringCache[84] ?? DecodeString(84, 1366, 23);
        }
        public static String GetString85()
        {
            return StringCache[85] ?? DecodeString(85, 1389, 1);
        }
        public static String GetString86()
        {
            return StringCache[86] ?? DecodeString(86, 1390, 2);
        }
        public static String GetString87()
        {
            return StringCache[87] ?? DecodeString(87, 1392, 7);
        }
        public static String GetString88()
        {
            return StringCache[88] ?? DecodeString(88, 1399, 3);
        }
        public static String GetString89()
        {
            return StringCache[89] ?? DecodeString(89, 1402, 1);
        }
        public static String GetString90()
        {
            return StringCache[90] ?? DecodeString(90, 1403, 1);
        }
        public static String GetString91()
        {
            return StringCache[91] ?? DecodeString(91, 1404, 2);
        }
        public static String GetString92()
        {
            // 34 bytes from 1406 through 1439, so GetString93 begins at 1440.
            return StringCache[92] ?? DecodeString(92, 1406, 34);
        }
        public static String GetString93()
        {
            return StringCache[93] ?? DecodeString(93, 1440, 12);
        }
        public static String GetString94()
        {
            return StringCache[94] ?? DecodeString(94, 1452, 4);
        }
        public static String GetString95()
        {
            // 48 bytes from 1456 through 1503, then 1504 for GetString96.
            return StringCache[95] ?? DecodeString(95, 1456, 48);
        }
        public static String GetString96()
        {
            return StringCache[96] ?? DecodeString(96, 1504, 35);
        }
        public static String GetString97()
        {
            // 50 bytes from 1539 through 1588, then GetString98 at 1589.
            return StringCache[97] ?? DecodeString(97, 1539, 50);
        }
        public static String GetString98()
        {
            return StringCache[98] ?? DecodeString(98, 1589, 32);
        }
        public static String GetString99()
        {
            return StringCache[99] ?? DecodeString(99, 1621, 20);
        }
        public static String GetString100()
        {
            return StringCache[100] ?? DecodeString(100, 1641, 1);
        }
        public static String GetString101()
        {
            return StringCache[101] ?? DecodeString(101, 1642, 6);
        }
        public static String GetString102()
        {
            return StringCache[102] ?? DecodeString(102, 1648, 3);
        }
        public static String GetString103()
        {
            return StringCache[103] ?? DecodeString(103, 1651, 10);
        }
        public static String GetString104()
        {
            // 17 bytes from 1661 through 1677; GetString105 starts at 1678.
            return StringCache[104] ?? DecodeString(104, 1661, 17);
        }
        public static String GetString105()
        {
            return StringCache[105] ?? DecodeString(105, 1678, 10);
        }
        public static String GetString106()
        {
            return StringCache[106] ?? DecodeString(106, 1688, 22);
        }
        public static String GetString107()
        {
            return StringCache[107] ?? DecodeString(107, 1710, 30);
        }
        public static String GetString108()
        {
            // 53 bytes from 1740 through 1792, and 1793 begins GetString109.
            return StringCache[108] ?? DecodeString(108, 1740, 53);
        }
        public static String GetString109()
        {
            return StringCache[109] ?? DecodeString(109, 1793, 25);
        }
        public static String GetString110()
        {
            return StringCache[110] ?? DecodeString(110, 1818, 32);
        }
        public static String GetString111()
        {
            return StringCache[111] ?? DecodeString(111, 1850, 24);
        }
        public static String GetString112()
        {
            return StringCache[112] ?? DecodeString(112, 1874, 31);
        }
        public static String GetString113()
        {
            // 50 bytes from 1905 through 1954, then 1955 for GetString114.
            return StringCache[113] ?? DecodeString(113, 1905, 50);
        }
        public static String GetString114()
        {
            return StringCache[114] ?? DecodeString(114, 1955, 18);
        }
        public static String GetString115()
        {
            // 41 bytes from 1973 through 2013, then GetString116 at 2014.
            return StringCache[115] ?? DecodeString(115, 1973, 41);
        }
        public static String GetString116()
        {
            return StringCache[116] ?? DecodeString(116, 2014, 24);
        }
        public static String GetString117()
        {
            // Also 41 bytes, from 2038 through 2078, ending where GetString118 starts at 2079.
            return StringCache[117] ?? DecodeString(117, 2038, 41);
        }
        public static String GetString118()
        {
            return StringCache[118] ?? DecodeString(118, 2079, 9);
        }
        public static String GetString119()
        {
            return StringCache[119] ?? DecodeString(119, 2088, 9);
        }
        public static String GetString120()
        {
            return StringCache[120] ?? DecodeString(120, 2097, 18);
        }
        public static String GetString121()
        {
            // 30 bytes from 2115 through 2144, then 2145 for GetString122.
            return StringCache[121] ?? DecodeString(121, 2115, 30);
        }
        public static String GetString122()
        {
            return StringCache[122] ?? DecodeString(122, 2145, 12);
        }
        public static String GetString123()
        {
            return StringCache[123] ?? DecodeString(123, 2157, 15);
        }
        public static String GetString124()
        {
            return StringCache[124] ?? DecodeString(124, 2172, 4);
        }
        public static String GetString125()
        {
            return StringCache[125] ?? DecodeString(125, 2176, 4);
        }
        public static String GetString126()
        {
            return StringCache[126] ?? DecodeString(126, 2180, 7);
        }
        public static String GetString127()
        {
            return StringCache[127] ?? DecodeString(127, 2187, 5);
        }
        public static String GetString128()
        {
            return StringCache[128] ?? DecodeString(128, 2192, 21);
        }
        public static String GetString129()
        {
            // 53 bytes from 2213 through 2265, then GetString130 at 2266.
            return StringCache[129] ?? DecodeString(129, 2213, 53);
        }
        public static String GetString130()
        {
            return StringCache[130] ?? DecodeString(130, 2266, 30);
        }
        public static String GetString131()
        {
            return StringCache[131] ?? DecodeString(131, 2296, 5);
        }
        public static String GetString132()
        {
            // 39 bytes from 2301 through 2339, then 2340 for GetString133.
            return StringCache[132] ?? DecodeString(132, 2301, 39);
        }
        public static String GetString133()
        {
            return StringCache[133] ?? DecodeString(133, 2340, 37);
        }
        public static String GetString134()
        {
            return StringCache[134] ?? DecodeString(134, 2377, 22);
        }
        public static String GetString135()
        {
            // 35 bytes from 2399 through 2433, then GetString136 at 2434.
            return StringCache[135] ?? DecodeString(135, 2399, 35);
        }
        public static String GetString136()
        {
            return StringCache[136] ?? DecodeString(136, 2434, 29);
        }
        public static String GetString137()
        {
            // The last slice: 2463 + 13 = 2476 is where it ends. Slot 137 is the final entry of
            // the 138-slot cache, so a new string would start at byte 2476 and need a larger
            // StringCache.
            return StringCache[137] ?? DecodeString(137, 2463, 13);
        }
    }
}
