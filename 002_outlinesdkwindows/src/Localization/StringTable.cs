/*
 * Stores a packed block of UTF-8 text and hands out pieces of it as strings, each decoded on first
 * request and then reused. The static constructor fills EncodedBytes and reverses a per-byte XOR
 * mask in place, before any member can be used. Each numbered accessor checks its own slot in
 * StringCache. On a miss it calls Decode with a fixed byte offset and length; Decode decodes that
 * slice, stores it in the same slot and returns it. The slices are laid out in order, so each
 * offset equals the previous offset plus the previous length.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Localization  {
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable {

		/// <summary>
		/// Holds the text of every string end to end, with no separators or terminators. The only
		/// boundaries are the offset and length pairs hard-coded in the accessors. The static
		/// constructor writes masked values here and then unmasks them in place, so by the time any
		/// accessor runs the array holds plain UTF-8. Inserting or removing a byte shifts every
		/// later slice out of step with the offsets computed for the old layout.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// Has one slot per accessor, indexed by the number in the accessor's name, and a null slot
		/// means not yet decoded. The constructor sizes it to 134, which covers CachedString0
		/// through CachedString133. If an accessor is added without enlarging the array, its first
		/// call throws IndexOutOfRangeException at the null-coalescing read.
		/// </summary>
		internal static string[] StringCache;

		/// <summary>
		/// Decodes length bytes starting at offset, records the result at StringCache[index] and
		/// returns it, so the accessor's next call finds a non-null slot and skips decoding. Offset
		/// plus length must stay within EncodedBytes. Otherwise GetString throws
		/// ArgumentOutOfRangeException before the cache is written, and the slot stays null.
		/// </summary>
		private static string Decode(int index, int offset, int length){
			// Length counts bytes, not characters, so a 14-byte slice yields fewer than 14 chars
			// if it holds multi-byte sequences. A slice that starts or ends inside a multi-byte
			// sequence decodes to replacement characters rather than throwing, because
			// Encoding.UTF8 substitutes invalid bytes by default.
			string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Writing the slot is what makes later calls skip decoding. There is no lock, so two
            // threads that miss the same slot at once each decode the slice and each store a
            // string with the same content. The later write stays, and both callers receive equal
            // text.
            StringCache[index] = value;
			return value;
        }

		public static string CachedString0() {
			// A zero-length slice decodes to an empty but non-null string. Slot 0 is therefore
			// filled on the first call like every other slot, and later calls return the cached
			// value.
			return StringCache[0] ?? Decode(0, 0, 0);
		}

		public static string CachedString1() {
			// This is the first non-empty slice, covering offsets 0 through 13 (14 bytes). Slice 0
			// has length zero, so this slice also begins at offset 0.
			return StringCache[1] ?? Decode(1, 0, 14);
		}

		public static string CachedString2() {
			// Starts at 14 because the previous slice covered offsets 0 to 13 (0 + 14 = 14). The
			// next slice begins at 14 + 11 = 25, which matches CachedString3.
			return StringCache[2] ?? Decode(2, 14, 11);
		}

		public static string CachedString3() {
			return StringCache[3] ?? Decode(3, 25, 23);
		}

		public static string CachedString4() {
			return StringCache[4] ?? Decode(4, 48, 23);
		}

		public static string CachedString5() {
			return StringCache[5] ?? Decode(5, 71, 16);
		}

		public static string CachedString6() {
			return StringCache[6] ?? Decode(6, 87, 12);
		}

		public static string CachedString7() {
			// Seven bytes at offset 99, following 87 + 12 = 99 from CachedString6; the following
			// slice starts at 99 + 7 = 106.
			return StringCache[7] ?? Decode(7, 99, 7);
		}

		public static string CachedString8() {
			return StringCache[8] ?? Decode(8, 106, 13);
		}

		public static string CachedString9() {
			return StringCache[9] ?? Decode(9, 119, 13);
		}

		public static string CachedString10() {
			return StringCache[10] ?? Decode(10, 132, 23);
		}

		public static string CachedString11() {
			return StringCache[11] ?? Decode(11, 155, 26);
		}

		public static string CachedString12() {
			return StringCache[12] ?? Decode(12, 181, 21);
		}

		public static string CachedString13() {
			return StringCache[13] ?? Decode(13, 202, 31);
		}

		public static string CachedString14() {
			return StringCache[14] ?? Decode(14, 233, 26);
		}

		public static string CachedString15() {
			return StringCache[15] ?? Decode(15, 259, 14);
		}

		public static string CachedString16() {
			return StringCache[16] ?? Decode(16, 273, 22);
		}

		public static string CachedString17() {
			return StringCache[17] ?? Decode(17, 295, 33);
		}

		public static string CachedString18() {
			return StringCache[18] ?? Decode(18, 328, 25);
		}

		public static string CachedString19() {
			return StringCache[19] ?? Decode(19, 353, 36);
		}

		public static string CachedString20() {
			// This 41-byte slice spans offsets 389 to 429, so CachedString21 starts at 389 + 41 =
			// 430.
			return StringCache[20] ?? Decode(20, 389, 41);
		}

		public static string CachedString21() {
			return StringCache[21] ?? Decode(21, 430, 20);
		}

		public static string CachedString22() {
			return StringCache[22] ?? Decode(22, 450, 30);
		}

		public static string CachedString23() {
			return StringCache[23] ?? Decode(23, 480, 23);
		}

		public static string CachedString24() {
			return StringCache[24] ?? Decode(24, 503, 33);
		}

		public static string CachedString25() {
			return StringCache[25] ?? Decode(25, 536, 21);
		}

		public static string CachedString26() {
			return StringCache[26] ?? Decode(26, 557, 32);
		}

		public static string CachedString27() {
			return StringCache[27] ?? Decode(27, 589, 14);
		}

		public static string CachedString28() {
			return StringCache[28] ?? Decode(28, 603, 24);
		}

		public static string CachedString29() {
			return StringCache[29] ?? Decode(29, 627, 22);
		}

		public static string CachedString30() {
			return StringCache[30] ?? Decode(30, 649, 33);
		}

		public static string CachedString31() {
			return StringCache[31] ?? Decode(31, 682, 25);
		}

		public static string CachedString32() {
			return StringCache[32] ?? Decode(32, 707, 36);
		}

		public static string CachedString33() {
			return StringCache[33] ?? Decode(33, 743, 21);
		}

		public static string CachedString34() {
			return StringCache[34] ?? Decode(34, 764, 30);
		}

		public static string CachedString35() {
			return StringCache[35] ?? Decode(35, 794, 17);
		}

		public static string CachedString36() {
			// A single byte at 811, since 794 + 17 = 811 from CachedString35. One byte always
			// decodes to exactly one character: either an ASCII character or a replacement
			// character.
			return StringCache[36] ?? Decode(36, 811, 1);
		}

		public static string CachedString37() {
			return StringCache[37] ?? Decode(37, 812, 34);
		}

		public static string CachedString38() {
			// Two bytes at 846, directly after the 34-byte slice that began at 812 (812 + 34 =
			// 846).
			return StringCache[38] ?? Decode(38, 846, 2);
		}

		public static string CachedString39() {
			return StringCache[39] ?? Decode(39, 848, 30);
		}

		public static string CachedString40() {
			return StringCache[40] ?? Decode(40, 878, 11);
		}

		public static string CachedString41() {
			// Another one-byte slice, at 889 (878 + 11). Short slices are placed in the same
			// continuous run as long ones, so changing one length moves every offset after it.
			return StringCache[41] ?? Decode(41, 889, 1);
		}

		public static string CachedString42() {
			return StringCache[42] ?? Decode(42, 890, 10);
		}

		public static string CachedString43() {
			return StringCache[43] ?? Decode(43, 900, 32);
		}

		public static string CachedString44() {
			return StringCache[44] ?? Decode(44, 932, 30);
		}

		public static string CachedString45() {
			return StringCache[45] ?? Decode(45, 962, 5);
		}

		public static string CachedString46() {
			return StringCache[46] ?? Decode(46, 967, 7);
		}

		public static string CachedString47() {
			return StringCache[47] ?? Decode(47, 974, 1);
		}

		public static string CachedString48() {
			return StringCache[48] ?? Decode(48, 975, 4);
		}

		public static string CachedString49() {
			return StringCache[49] ?? Decode(49, 979, 5);
		}

		public static string CachedString50() {
			return StringCache[50] ?? Decode(50, 984, 25);
		}

		public static string CachedString51() {
			return StringCache[51] ?? Decode(51, 1009, 12);
		}

		public static string CachedString52() {
			return StringCache[52] ?? Decode(52, 1021, 12);
		}

		public static string CachedString53() {
			return StringCache[53] ?? Decode(53, 1033, 23);
		}

		public static string CachedString54() {
			return StringCache[54] ?? Decode(54, 1056, 7);
		}

		public static string CachedString55() {
			return StringCache[55] ?? Decode(55, 1063, 9);
		}

		public static string CachedString56() {
			return StringCache[56] ?? Decode(56, 1072, 11);
		}

		public static string CachedString57() {
			return StringCache[57] ?? Decode(57, 1083, 22);
		}

		public static string CachedString58() {
			return StringCache[58] ?? Decode(58, 1105, 25);
		}

		public static string CachedString59() {
			return StringCache[59] ?? Decode(59, 1130, 28);
		}

		public static string CachedString60() {
			return StringCache[60] ?? Decode(60, 1158, 28);
		}

		public static string CachedString61() {
			return StringCache[61] ?? Decode(61, 1186, 25);
		}

		public static string CachedString62() {
			return StringCache[62] ?? Decode(62, 1211, 25);
		}

		public static string CachedString63() {
			return StringCache[63] ?? Decode(63, 1236, 17);
		}

		public static string CachedString64() {
			return StringCache[64] ?? Decode(64, 1253, 20);
		}

		public static string CachedString65() {
			return StringCache[65] ?? Decode(65, 1273, 9);
		}

		public static string CachedString66() {
			return StringCache[66] ?? Decode(66, 1282, 10);
		}

		public static string CachedString67() {
			return StringCache[67] ?? Decode(67, 1292, 20);
		}

		public static string CachedString68() {
			return StringCache[68] ?? Decode(68, 1312, 29);
		}

		public static string CachedString69() {
			return StringCache[69] ?? Decode(69, 1341, 16);
		}

		public static string CachedString70() {
			// The longest slice in the table: 60 bytes, from offset 1357 to 1416. CachedString71
			// picks up at 1357 + 60 = 1417.
			return StringCache[70] ?? Decode(70, 1357, 60);
		}

		public static string CachedString71() {
			return StringCache[71] ?? Decode(71, 1417, 38);
		}

		public static string CachedString72() {
			return StringCache[72] ?? Decode(72, 1455, 57);
		}

		public static string CachedString73() {
			return StringCache[73] ?? Decode(73, 1512, 28);
		}

		public static string CachedString74() {
			return StringCache[74] ?? Decode(74, 1540, 29);
		}

		public static string CachedString75() {
			return StringCache[75] ?? Decode(75, 1569, 33);
		}

		public static string CachedString76() {
			return StringCache[76] ?? Decode(76, 1602, 22);
		}

		public static string CachedString77() {
			return StringCache[77] ?? Decode(77, 1624, 33);
		}

		public static string CachedString78() {
			return StringCache[78] ?? Decode(78, 1657, 23);
		}

		public static string CachedString79() {
			return StringCache[79] ?? Decode(79, 1680, 33);
		}

		public static string CachedString80() {
			return StringCache[80] ?? Decode(80, 1713, 25);
		}

		public static string CachedString81() {
			return StringCache[81] ?? Decode(81, 1738, 36);
		}

		public static string CachedString82() {
			return StringCache[82] ?? Decode(82, 1774, 9);
		}

		public static string CachedString83() {
			return StringCache[83] ?? Decode(83, 1783, 11);
		}

		public static string CachedString84() {
			// Slots 84, 85 and 86 each cover 8 bytes, at 1794, 1802 and 1810. Each has its own
			// cache slot and is decoded independently, even if two slices held the same bytes.
			return StringCache[84] ?? Decode(84, 1794, 8);
		}

		public static string CachedString85() {
			return StringCache[85] ?? Decode(85, 1802, 8);
		}

		public static string CachedString86() {
			return StringCache[86] ?? Decode(86, 1810, 8);
		}

		public static string CachedString87() {
			return StringCache[87] ?? Decode(87, 1818, 9);
		}

		public static string CachedString88() {
			return StringCache[88] ?? Decode(88, 1827, 10);
		}

		public static string CachedString89() {
			return StringCache[89] ?? Decode(89, 1837, 13);
		}

		public static string CachedString90() {
			return StringCache[90] ?? Decode(90, 1850, 14);
		}

		public static string CachedString91() {
			return StringCache[91] ?? Decode(91, 1864, 13);
		}

		public static string CachedString92() {
			return StringCache[92] ?? Decode(92, 1877, 12);
		}

		public static string CachedString93() {
			return StringCache[93] ?? Decode(93, 1889, 12);
		}

		public static string CachedString94() {
			return StringCache[94] ?? Decode(94, 1901, 15);
		}

		public static string CachedString95() {
			return StringCache[95] ?? Decode(95, 1916, 15);
		}

		public static string CachedString96() {
			return StringCache[96] ?? Decode(96, 1931, 14);
		}

		public static string CachedString97() {
			return StringCache[97] ?? Decode(97, 1945, 14);
		}

		public static string CachedString98() {
			return StringCache[98] ?? Decode(98, 1959, 15);
		}

		public static string CachedString99() {
			return StringCache[99] ?? Decode(99, 1974, 13);
		}

		public static string CachedString100() {
			return StringCache[100] ?? Decode(100, 1987, 15);
		}

		public static string CachedString101() {
			return StringCache[101] ?? Decode(101, 2002, 14);
		}

		public static string CachedString102() {
			return StringCache[102] ?? Decode(102, 2016, 11);
		}

		public static string CachedString103() {
			return StringCache[103] ?? Decode(103, 2027, 7);
		}

		public static string CachedString104() {
			return StringCache[104] ?? Decode(104, 2034, 7);
		}

		public static string CachedString105() {
			return StringCache[105] ?? Decode(105, 2041, 9);
		}

		public static string CachedString106() {
			return StringCache[106] ?? Decode(106, 2050, 11);
		}

		public static string CachedString107() {
			return StringCache[107] ?? Decode(107, 2061, 9);
		}

		public static string CachedString108() {
			return StringCache[108] ?? Decode(108, 2070, 23);
		}

		public static string CachedString109() {
			// A 41-byte slice from 2093 to 2133, the same length as CachedString20. The next slice
			// begins at 2093 + 41 = 2134.
			return StringCache[109] ?? Decode(109, 2093, 41);
		}

		public static string CachedString110() {
			return StringCache[110] ?? Decode(110, 2134, 30);
		}

		public static string CachedString111() {
			return StringCache[111] ?? Decode(111, 2164, 11);
		}

		public static string CachedString112() {
			return StringCache[112] ?? Decode(112, 2175, 12);
		}

		public static string CachedString113() {
			return StringCache[113] ?? Decode(113, 2187, 14);
		}

		public static string CachedString114() {
			return StringCache[114] ?? Decode(114, 2201, 10);
		}

		public static string CachedString115() {
			return StringCache[115] ?? Decode(115, 2211, 21);
		}

		public static string CachedString116() {
			return StringCache[116] ?? Decode(116, 2232, 7);
		}

		public static string CachedString117() {
			return StringCache[117] ?? Decode(117, 2239, 5);
		}

		public static string CachedString118() {
			return StringCache[118] ?? Decode(118, 2244, 7);
		}

		public static string CachedString119() {
			return StringCache[119] ?? Decode(119, 2251, 7);
		}

		public static string CachedString120() {
			return StringCache[120] ?? Decode(120, 2258, 6);
		}

		public static string CachedString121() {
			return StringCache[121] ?? Decode(121, 2264, 9);
		}

		public static string CachedString122() {
			return StringCache[122] ?? Decode(122, 2273, 9);
		}

		public static string CachedString123() {
			return StringCache[123] ?? Decode(123, 2282, 13);
		}

		public static string CachedString124() {
			return StringCache[124] ?? Decode(124, 2295, 11);
		}

		public static string CachedString125() {
			return StringCache[125] ?? Decode(125, 2306, 11);
		}

		public static string CachedString126() {
			return StringCache[126] ?? Decode(126, 2317, 8);
		}

		public static string CachedString127() {
			// Four bytes at 2325 (2317 + 8). The following slice starts at 2329.
			return StringCache[127] ?? Decode(127, 2325, 4);
		}

		public static string CachedString128() {
			return StringCache[128] ?? Decode(128, 2329, 17);
		}

		public static string CachedString129() {
			return StringCache[129] ?? Decode(129, 2346, 11);
		}

		public static string CachedString130() {
			return StringCache[130] ?? Decode(130, 2357, 7);
		}

		public static string CachedString131() {
			return StringCache[131] ?? Decode(131, 2364, 5);
		}

		public static string CachedString132() {
			return StringCache[132] ?? Decode(132, 2369, 22);
		}

		public static string CachedString133() {
			// The last slice covers 8 bytes from 2391 to 2398, so together the accessors read the
			// first 2399 bytes of EncodedBytes. A new accessor would start at 2391 + 8 = 2399 and
			// would need slot 134.
			return StringCache[133] ?? Decode(133, 2391, 8);
		}

		/// <summary>
		/// Runs once, before the first access to any static member. EncodedBytes is therefore
		/// unmasked and StringCache allocated before any accessor or Decode can read them. If it
		/// throws, every later use of the type raises TypeInitializationException.
		/// </summary>
		static StringTable(){
			// Every slot starts null, which the accessors read as not yet decoded.
			StringCache = new string[134];
			// These literals are stored masked and are not UTF-8 until the loop below has run over
			// every position. They cannot be edited as text directly: a new value has to be masked
			// with its own final position.
			EncodedBytes = new byte [] {
				229, 222, 220, 197, 199, 193, 201, 254, 199, 209, 214, 200, 197, 194, 229, 213, 202, 215, 209, 218, 223, 203, 213, 210, 220, 252, 197, 
				197, 218, 222, 218, 208, 217, 238, 250, 255, 231, 236, 233, 173, 241, 247, 225, 243, 242, 238, 234, 226, 213, 238, 236, 245, 247, 241, 
				249, 206, 247, 225, 230, 248, 245, 242, 180, 230, 158, 132, 152, 153, 135, 129, 139, 142, 141, 141, 134, 136, 129, 146, 150, 128, 168, 
				148, 141, 141, 151, 145, 155, 143, 151, 128, 149, 133, 164, 152, 129, 129, 163, 165, 175, 185, 188, 160, 180, 180, 139, 179, 169, 178, 
				135, 178, 176, 170, 153, 180, 182, 183, 187, 188, 168, 137, 179, 163, 148, 180, 160, 190, 183, 176, 100, 74, 69, 76, 122, 78, 92, 105, 
				71, 85, 73, 66, 67, 96, 69, 81, 95, 76, 89, 64, 127, 91, 88, 79, 87, 64, 67, 99, 83, 84, 81, 92, 124, 110, 108, 41, 103, 97, 122, 108, 
				110, 106, 100, 33, 116, 98, 117, 112, 127, 104, 108, 35, 62, 108, 104, 124, 96, 103, 117, 117, 54, 100, 121, 116, 24, 31, 12, 7, 29, 13, 
				0, 2, 1, 8, 3, 14, 19, 11, 0, 69, 20, 20, 12, 89, 13, 11, 29, 15, 6, 83, 3, 28, 23, 5, 0, 17, 36, 56, 42, 37, 33, 44, 39, 119, 98, 32, 
				47, 47, 40, 34, 39, 49, 51, 53, 63, 121, 40, 54, 61, 125, 53, 50, 36, 52, 33, 54, 45, 117, 203, 223, 136, 137, 193, 193, 140, 196, 204, 
				215, 197, 211, 192, 198, 199, 192, 154, 216, 202, 220, 223, 203, 217, 217, 146, 193, 223, 196, 194, 210, 148, 193, 229, 171, 248, 251, 
				225, 247, 245, 238, 237, 246, 236, 229, 166, 233, 235, 241, 186, 248, 234, 252, 255, 235, 249, 189, 224, 252, 229, 229, 243, 183, 224, 
				250, 202, 155, 154, 134, 150, 150, 214, 205, 129, 145, 133, 128, 146, 130, 128, 197, 182, 186, 182, 217, 156, 134, 140, 156, 129, 128, 
				208, 131, 153, 130, 128, 144, 185, 168, 167, 188, 162, 171, 236, 163, 173, 183, 224, 162, 180, 162, 165, 177, 191, 251, 148, 152, 144, 
				255, 190, 164, 162, 178, 163, 162, 246, 165, 187, 160, 94, 78, 91, 19, 14, 76, 67, 88, 78, 71, 0, 79, 73, 83, 4, 87, 95, 88, 87, 87, 
				80, 90, 95, 73, 18, 87, 69, 67, 95, 89, 83, 21, 107, 126, 124, 102, 35, 108, 99, 99, 108, 102, 99, 117, 60, 39, 102, 105, 117, 120, 
				115, 124, 122, 63, 85, 77, 100, 37, 48, 101, 100, 118, 114, 115, 3, 8, 11, 6, 27, 3, 8, 77, 12, 12, 20, 65, 4, 11, 11, 6, 17, 91, 49, 
				41, 8, 73, 92, 9, 0, 18, 22, 23, 31, 20, 78, 85, 56, 46, 44, 32, 60, 42, 47, 57, 39, 39, 96, 8, 22, 49, 112, 101, 46, 41, 57, 63, 56, 
				54, 63, 62, 61, 38, 60, 53, 118, 57, 59, 33, 138, 217, 205, 205, 199, 221, 201, 206, 214, 131, 233, 241, 208, 147, 132, 209, 200, 218, 
				222, 223, 215, 220, 134, 157, 192, 214, 221, 222, 192, 210, 208, 149, 195, 219, 254, 189, 174, 253, 233, 233, 235, 241, 229, 226, 242, 
				225, 229, 236, 246, 254, 252, 185, 234, 240, 188, 239, 247, 254, 255, 231, 243, 183, 221, 197, 156, 223, 200, 155, 139, 139, 133, 159, 
				135, 128, 148, 219, 198, 146, 138, 135, 150, 148, 155, 146, 155, 155, 220, 180, 162, 133, 198, 151, 151, 158, 152, 144, 174, 235, 188, 
				166, 238, 186, 162, 175, 174, 172, 163, 170, 230, 142, 148, 179, 236, 225, 248, 189, 187, 179, 185, 169, 183, 183, 240, 163, 185, 162, 
				160, 176, 10, 95, 71, 9, 94, 93, 67, 85, 91, 69, 65, 72, 74, 66, 64, 5, 78, 84, 24, 93, 91, 83, 89, 73, 87, 19, 66, 94, 67, 67, 81, 21, 
				126, 100, 40, 121, 124, 96, 116, 116, 56, 35, 100, 100, 106, 98, 112, 96, 126, 59, 84, 88, 80, 63, 126, 100, 98, 114, 99, 98, 54, 101, 
				123, 96, 30, 14, 27, 15, 15, 6, 0, 8, 6, 67, 20, 14, 70, 3, 1, 9, 31, 15, 29, 89, 50, 62, 50, 93, 16, 10, 0, 16, 5, 4, 84, 7, 37, 62, 
				60, 44, 61, 117, 108, 62, 54, 44, 48, 49, 35, 35, 100, 54, 55, 58, 42, 45, 58, 49, 47, 63, 62, 60, 51, 58, 48, 54, 61, 57, 207, 207, 
				136, 221, 193, 143, 223, 217, 205, 211, 128, 210, 203, 198, 214, 209, 222, 213, 203, 219, 210, 208, 223, 214, 136, 147, 195, 220, 215, 
				197, 192, 209, 228, 248, 234, 229, 225, 236, 231, 163, 231, 251, 229, 163, 229, 232, 241, 233, 254, 187, 246, 246, 234, 191, 240, 252, 
				231, 253, 243, 249, 182, 228, 249, 244, 152, 159, 140, 135, 157, 141, 128, 130, 129, 136, 192, 128, 146, 199, 222, 197, 137, 150, 153, 
				139, 138, 155, 146, 142, 144, 159, 159, 146, 157, 215, 146, 148, 163, 167, 173, 173, 238, 231, 191, 185, 166, 172, 181, 181, 252, 231, 
				232, 229, 242, 168, 172, 189, 187, 173, 174, 231, 242, 250, 160, 190, 161, 178, 166, 166, 66, 78, 68, 69, 93, 91, 67, 93, 15, 83, 82, 
				78, 69, 66, 87, 86, 26, 22, 86, 88, 83, 90, 28, 78, 95, 82, 66, 69, 82, 89, 71, 87, 102, 100, 107, 98, 109, 96, 121, 97, 102, 35, 110, 
				110, 114, 39, 119, 113, 117, 107, 56, 106, 115, 126, 110, 105, 118, 125, 99, 115, 122, 120, 119, 126, 80, 75, 26, 6, 27, 27, 9, 14, 10, 
				2, 14, 6, 3, 71, 68, 69, 19, 29, 88, 23, 27, 11, 15, 21, 27, 29, 4, 20, 4, 17, 21, 22, 47, 107, 33, 57, 56, 123, 108, 44, 38, 39, 96, 
				51, 41, 50, 48, 32, 122, 116, 107, 107, 126, 49, 57, 37, 38, 59, 63, 33, 107, 119, 61, 59, 222, 206, 218, 207, 207, 204, 201, 144, 128, 
				129, 128, 204, 195, 211, 214, 204, 217, 134, 136, 153, 205, 203, 211, 207, 215, 142, 209, 210, 194, 222, 194, 208, 238, 238, 228, 236, 
				250, 234, 172, 173, 236, 230, 248, 245, 238, 232, 244, 184, 186, 242, 246, 237, 251, 237, 250, 252, 241, 246, 173, 177, 251, 242, 224, 
				231, 131, 136, 213, 217, 206, 156, 152, 130, 144, 134, 221, 128, 133, 147, 141, 147, 159, 146, 150, 141, 155, 141, 154, 156, 145, 150, 
				208, 152, 134, 129, 192, 213, 185, 174, 188, 233, 188, 160, 185, 185, 167, 227, 169, 175, 178, 162, 182, 163, 187, 184, 189, 249, 183, 
				175, 170, 233, 242, 183, 181, 189, 179, 163, 177, 245, 88, 68, 93, 93, 75, 15, 69, 67, 86, 70, 82, 71, 71, 68, 65, 5, 83, 75, 78, 15, 
				30, 91, 89, 81, 87, 71, 85, 17, 68, 88, 65, 65, 111, 43, 97, 103, 122, 106, 126, 107, 99, 96, 101, 33, 111, 119, 114, 51, 58, 122, 124, 
				125, 62, 109, 115, 104, 102, 118, 48, 120, 120, 99, 113, 103, 12, 10, 11, 12, 78, 6, 28, 27, 84, 67, 19, 4, 18, 71, 22, 10, 15, 15, 29, 
				89, 12, 10, 18, 19, 27, 29, 23, 81, 21, 24, 25, 24, 43, 37, 44, 115, 110, 44, 35, 32, 47, 34, 46, 37, 102, 34, 60, 44, 46, 62, 60, 121, 
				41, 54, 40, 53, 114, 123, 35, 37, 50, 56, 33, 33, 144, 139, 132, 137, 221, 219, 200, 200, 208, 209, 154, 129, 242, 230, 244, 133, 222, 
				222, 206, 208, 221, 218, 156, 211, 221, 199, 144, 215, 217, 194, 218, 209, 233, 228, 253, 229, 234, 175, 226, 226, 246, 163, 230, 228, 
				242, 228, 236, 165, 232, 244, 237, 237, 247, 241, 251, 189, 230, 242, 242, 253, 243, 249, 251, 181, 141, 138, 156, 140, 153, 142, 149, 
				205, 132, 140, 149, 143, 130, 137, 129, 145, 141, 148, 138, 146, 222, 156, 148, 156, 156, 148, 149, 149, 214, 149, 129, 129, 234, 132, 
				189, 189, 162, 166, 162, 168, 226, 170, 179, 225, 168, 168, 176, 229, 185, 180, 182, 183, 187, 188, 168, 184, 182, 243, 253, 241, 178, 
				184, 189, 187, 77, 11, 70, 70, 90, 71, 69, 67, 69, 77, 69, 85, 81, 72, 86, 78, 26, 88, 80, 88, 80, 88, 89, 89, 18, 81, 69, 69, 22, 89, 
				91, 21, 109, 106, 124, 108, 121, 110, 117, 45, 100, 108, 117, 111, 98, 61, 36, 107, 127, 111, 111, 118, 108, 116, 60, 126, 122, 114, 
				126, 118, 115, 115, 52, 119, 31, 31, 72, 14, 15, 27, 9, 26, 3, 26, 64, 0, 8, 3, 68, 12, 20, 15, 29, 11, 24, 30, 31, 24, 82, 0, 4, 16, 
				15, 18, 16, 85, 62, 35, 45, 105, 61, 46, 33, 40, 49, 55, 47, 49, 54, 34, 32, 101, 40, 52, 45, 45, 55, 49, 59, 125, 27, 3, 38, 101, 118, 
				35, 38, 52, 204, 205, 193, 202, 200, 206, 197, 193, 199, 199, 128, 213, 201, 135, 215, 209, 213, 203, 152, 203, 209, 202, 200, 212, 
				220, 212, 144, 248, 230, 193, 128, 143, 170, 229, 237, 253, 249, 224, 254, 230, 162, 224, 232, 224, 232, 224, 225, 225, 186, 182, 184, 
				254, 255, 235, 249, 234, 243, 234, 176, 248, 229, 183, 250, 250, 157, 203, 157, 153, 138, 142, 152, 136, 134, 195, 146, 142, 147, 147, 
				129, 197, 142, 148, 216, 137, 140, 144, 132, 132, 145, 156, 133, 157, 146, 215, 154, 154, 190, 235, 189, 185, 170, 174, 184, 168, 226, 
				177, 175, 180, 178, 162, 228, 177, 181, 251, 168, 171, 177, 167, 165, 231, 242, 161, 181, 183, 164, 178, 167, 189, 79, 79, 8, 96, 126, 
				89, 24, 13, 80, 70, 68, 72, 84, 66, 71, 81, 89, 84, 77, 85, 90, 31, 82, 82, 70, 19, 66, 84, 80, 69, 81, 70, 98, 43, 65, 89, 120, 59, 44, 
				127, 103, 103, 105, 115, 99, 100, 112, 63, 58, 110, 104, 125, 127, 107, 121, 121, 50, 95, 81, 95, 54, 117, 109, 101, 11, 24, 27, 73, 28, 
				0, 25, 25, 7, 16, 3, 14, 19, 11, 0, 69, 20, 20, 12, 89, 11, 15, 24, 28, 6, 22, 80, 61, 55, 57, 84, 23, 51, 59, 41, 58, 61, 111, 62, 34, 
				55, 55, 37, 50, 124, 103, 116, 107, 106, 117, 104, 119, 110, 112, 109, 108, 96, 107, 126, 97, 120, 103, 122, 101, 133, 154, 206, 202, 
				158, 159, 150, 151, 141, 148, 146, 145, 150, 151, 158, 159, 149, 143, 139, 137, 142, 143, 134, 135, 157, 135, 128, 159, 134, 153, 132, 
				155, 186, 164, 176, 184, 190, 161, 188, 163, 178, 173, 176, 174, 190, 182, 180, 181, 180, 173, 172, 183, 174, 177, 172, 178, 163, 163, 
				161, 167, 175, 185, 166, 160, 222, 197, 216, 199, 222, 192, 221, 219, 211, 212, 210, 207, 215, 209, 202, 213, 212, 203, 215, 200, 204, 
				206, 197, 207, 220, 195, 222, 193, 216, 199, 219, 199, 254, 250, 241, 251, 224, 255, 226, 255, 236, 243, 239, 243, 242, 246, 253, 247, 
				244, 232, 233, 247, 239, 230, 234, 243, 226, 252, 226, 229, 231, 238, 230, 251, 31, 25, 6, 24, 23, 28, 2, 29, 13, 17, 20, 16, 31, 21, 
				10, 29, 2, 21, 1, 0, 16, 15, 19, 15, 6, 2, 9, 3, 24, 6, 2, 13, 36, 59, 38, 57, 33, 62, 58, 60, 59, 49, 46, 48, 49, 50, 42, 49, 34, 53, 
				40, 54, 44, 43, 45, 36, 42, 61, 33, 41, 56, 39, 58, 37, 69, 90, 93, 88, 87, 87, 66, 88, 83, 77, 81, 81, 86, 73, 84, 74, 72, 79, 74, 73, 
				77, 81, 76, 83, 67, 66, 67, 95, 70, 88, 70, 65, 120, 127, 120, 103, 126, 97, 124, 99, 114, 108, 116, 14, 51, 51, 40, 44, 52, 62, 96, 
				119, 102, 113, 100, 115, 106, 98, 96, 127, 102, 121, 108, 103, 132, 153, 154, 156, 155, 129, 158, 152, 151, 141, 146, 148, 147, 150, 
				148, 139, 138, 149, 128, 139, 144, 142, 200, 220, 194, 158, 199, 216, 216, 211, 219, 194, 249, 189, 212, 253, 239, 255, 229, 227, 241, 
				247, 225, 237, 234, 238, 234, 246, 238, 250, 244, 245, 190, 235, 253, 237, 191, 228, 249, 255, 242, 248, 227, 230, 220, 183, 167, 140, 
				131, 185, 133, 158, 150, 130, 206, 136, 136, 129, 196, 145, 155, 139, 200, 192, 206, 206, 149, 147, 134, 150, 130, 151, 151, 148, 145, 
				213, 185, 174, 188, 233, 167, 161, 184, 168, 176, 165, 161, 162, 163, 231, 170, 164, 183, 190, 229, 251, 252, 255, 178, 184, 165, 189, 
				177, 188, 179, 234, 246, 187, 94, 67, 68, 64, 64, 68, 1, 89, 67, 83, 16, 83, 67, 74, 75, 83, 95, 27, 76, 88, 78, 15, 5, 13, 3, 19, 24, 
				66, 66, 83, 91, 64, 126, 49, 40, 93, 79, 95, 44, 105, 103, 117, 105, 98, 99, 39, 109, 107, 115, 111, 56, 127, 127, 118, 112, 51, 102, 
				102, 126, 80, 114, 115, 102, 97, 31, 5, 47, 30, 26, 26, 2, 32, 3, 16, 11, 21, 19, 9, 42, 4, 23, 30, 12, 12, 16, 59, 50, 46, 2, 1, 31, 
				9, 15, 63, 27, 6, 62, 59, 58, 38, 54, 54, 28, 34, 48, 55, 48, 51, 41, 63, 61, 21, 59, 40, 43, 46, 49, 45, 56, 45, 32, 60, 40, 40, 21, 
				62, 36, 61, 207, 217, 216, 219, 193, 215, 213, 253, 208, 198, 198, 200, 222, 203, 203, 194, 246, 222, 206, 220, 210, 246, 210, 219, 
				221, 208, 216, 212, 213, 220, 247, 218, 228, 229, 237, 234, 250, 230, 250, 228, 246, 250, 228, 239, 245, 193, 229, 233, 246, 249, 249, 
				250, 245, 233, 249, 239, 225, 250, 255, 255, 240, 246, 248, 230, 143, 191, 169, 185, 195, 184, 133, 131, 134, 140, 151, 146, 198, 166, 
				128, 132, 138, 143, 157, 139, 222, 169, 197, 209, 210, 158, 131, 150, 214, 205, 212
			};
			// Unmasks the whole array in place, including any bytes beyond the last slice the
			// accessors read. The loop must run exactly once. A second pass would apply the same
			// mask again and bring back the stored values.
			for (int index = 0; index < EncodedBytes.Length; index++){
				// XOR is its own inverse, so each byte is recovered by XOR-ing the stored value
				// with its position and the constant 170. Because the position takes part, the
				// same plain byte stored at two positions has two different stored values. Only
				// the low 8 bits of the index reach the byte after the cast, so positions 5 and
				// 261 (5 + 256) are masked by the same amount.
				EncodedBytes[index] = (byte)(EncodedBytes[index] ^ index ^ 170);
			}
		}
	}
}
