/*
 * Holds 44 UTF-8 strings packed back to back in one byte array that is stored masked and unmasked
 * once when the class is first used. Each numbered accessor returns its string from a per-slot
 * cache. On a first call, it instead cuts the string out of the unmasked bytes at a fixed offset
 * and byte length, caches it and returns it.
 */
namespace Localization
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// The static constructor rewrites this array in place, so code reading it after class
		/// initialisation sees the unmasked bytes, not these literal values. Entries are
		/// contiguous: each accessor's offset is the previous offset plus length, and the last
		/// entry ends just before position 625.
		/// </summary>
		internal static byte[] StringData = { 228, 253, 216, 199, 253, 202, 222, 219, 203, 192, 197, 213, 212, 200, 206, 196, 212, 200, 203, 214, 203, 203, 208, 212, 220, 214, 224, 195, 217, 207, 205, 231, 239, 250, 253, 236, 253, 251, 216, 229, 231, 163, 204, 228, 231, 225, 164, 245, 232, 244, 224, 224, 190, 236, 232, 252, 230, 246, 176, 248, 229, 183, 247, 253, 139, 133, 143, 128, 128, 136, 204, 153, 141, 195, 129, 193, 136, 130, 147, 197, 137, 143, 153, 141, 155, 211, 220, 240, 248, 249, 171, 182, 147, 153, 145, 135, 171, 167, 149, 146, 189, 160, 175, 166, 177, 238, 169, 175, 178, 162, 182, 163, 187, 184, 189, 249, 227, 255, 175, 178, 177, 184, 163, 252, 166, 184, 166, 161, 10, 22, 8, 69, 65, 72, 64, 72, 84, 70, 76, 1, 27, 7, 80, 87, 91, 88, 93, 93, 80, 76, 17, 78, 87, 65, 70, 84, 68, 23, 9, 21, 50, 37, 48, 39, 54, 33, 52, 33, 34, 55, 46, 53, 40, 51, 42, 49, 65, 94, 118, 111, 67, 87, 72, 73, 66, 76, 69, 66, 83, 69, 75, 84, 45, 46, 38, 61, 78, 82, 76, 3, 22, 11, 44, 8, 8, 12, 63, 45, 21, 8, 12, 36, 37, 47, 14, 18, 10, 10, 45, 42, 38, 5, 27, 13, 51, 107, 15, 59, 33, 58, 60, 16, 25, 17, 53, 45, 35, 26, 22, 36, 52, 63, 55, 52, 54, 48, 47, 41, 13, 115, 109, 113, 122, 119, 6, 52, 196, 207, 199, 196, 142, 146, 140, 223, 195, 205, 196, 206, 203, 215, 214, 202, 194, 194, 231, 202, 205, 147, 156, 145, 146, 214, 222, 210, 196, 206, 196, 193, 167, 230, 237, 253, 230, 224, 232, 176, 174, 163, 240, 224, 245, 244, 243, 234, 232, 255, 165, 237, 236, 240, 246, 252, 252, 191, 176, 189, 182, 228, 250, 252, 215, 199, 200, 158, 157, 210, 152, 159, 151, 134, 204, 193, 145, 148, 201, 149, 155, 143, 144, 196, 210, 223, 139, 142, 223, 155, 159, 130, 130, 202, 167, 129, 171, 185, 188, 155, 171, 172, 169, 164, 180, 170, 174, 166, 230, 179, 172, 160, 250, 168, 172, 184, 172, 171, 252, 173, 160, 188, 168, 168, 246, 181, 173, 245, 73, 94, 91, 93, 65, 66, 12, 78, 77, 77, 70, 72, 65, 7, 65, 83, 95, 85, 76, 106, 74, 80, 76, 111, 87, 80, 85, 88, 64, 94, 90, 82, 42, 127, 96, 108, 46, 124, 120, 108, 112, 119, 32, 113, 116, 104, 124, 124, 58, 126, 110, 124, 112, 107, 90, 124, 123, 127, 117, 117, 54, 99, 123, 53, 24, 14, 28, 27, 7, 10, 26, 8, 66, 23, 8, 4, 70, 4, 11, 11, 28, 18, 31, 12, 12, 30, 8, 20, 29, 29, 74, 81, 20, 24, 0, 29, 106, 63, 32, 44, 110, 60, 41, 63, 52, 38, 50, 97, 39, 41, 32, 101, 57, 46, 43, 45, 49, 50, 124, 62, 61, 61, 54, 56, 49, 34, 38, 52, 222, 194, 199, 199, 142, 206, 222, 200, 130, 205, 213, 205, 202, 224, 193, 209, 206, 210, 214, 222, 158, 217, 206, 216, 215, 147, 196, 210, 198, 151, 196, 218, 248, 255, 168, 239, 239, 230, 224, 232, 230, 208, 244, 224, 244, 243, 164, 241, 242, 254, 184, 233, 236, 240, 228, 228, 193, 231, 241, 227, 226, 183, 224, 253, 143, 203, 155, 134, 141, 132, 217, 205, 145, 134, 146, 151, 131, 149, 176, 141, 159, 219, 136, 139, 145, 135, 133, 221, 145, 156, 158, 159, 147, 148, 128, 156, 165, 165, 232, 190, 175, 188, 236, 190, 183, 160, 163, 164, 181, 180, 162, 176, 182 };
		/// <summary>
		/// Slot n belongs to GetString n, and a null slot means that entry has not been built yet,
		/// so this length must match the number of accessors.
		/// </summary>
		internal static string[] StringCache = new string[44];

		/// <summary>
		/// Runs once, before any static member is first used, so every accessor reads unmasked
		/// data.
		/// </summary>
		static StringTable()
		{
			// Each byte is XORed with its own position and 170, and XOR is its own inverse, so
			// running this loop again would restore the stored values. The int result is cast back
			// to byte, so only the low eight bits of the position take effect, and position 256 is
			// masked exactly like position 0.
			for (int index = 0; index < StringData.Length; index++)
				StringData[index] = (byte)(StringData[index] ^ index ^ 170);
		}

		/// <summary>
		/// Length counts bytes, not characters, so an entry holding multi-byte UTF-8 characters
		/// yields a shorter string. An offset or length that splits a character yields replacement
		/// characters, and a range past the array end makes GetString throw.
		/// </summary>
		static string Decode(int index, int offset, int length)
		{
			string text = System.Text.Encoding.UTF8.GetString(StringData, offset, length);
			// No lock guards the cache, so two threads making the same first call may both build
			// an equal string, and the later write wins.
			StringCache[index] = text;
			return text;
		}

		/// <summary>
		/// A zero length yields an empty but non-null string, so the slot is filled and later calls
		/// return the cached value.
		/// </summary>
		public static string GetString0()
		{
			return StringCache[0] ?? Decode(0, 0, 0);
		}

		/// <summary>
		/// Shares offset 0 with entry 0 but reads one byte, and from here on each entry starts
		/// where the previous one ends.
		/// </summary>
		public static string GetString1()
		{
			return StringCache[1] ?? Decode(1, 0, 1);
		}

		/// <summary>
		/// Reads positions 1 through 10, and entry 3 then starts at 11 = 1 + 10.
		/// </summary>
		public static string GetString2()
		{
			return StringCache[2] ?? Decode(2, 1, 10);
		}

		public static string GetString3()
		{
			return StringCache[3] ?? Decode(3, 11, 6);
		}

		public static string GetString4()
		{
			return StringCache[4] ?? Decode(4, 17, 2);
		}

		public static string GetString5()
		{
			return StringCache[5] ?? Decode(5, 19, 7);
		}

		public static string GetString6()
		{
			return StringCache[6] ?? Decode(6, 26, 12);
		}

		public static string GetString7()
		{
			return StringCache[7] ?? Decode(7, 38, 49);
		}

		public static string GetString8()
		{
			return StringCache[8] ?? Decode(8, 87, 2);
		}

		public static string GetString9()
		{
			return StringCache[9] ?? Decode(9, 89, 1);
		}

		public static string GetString10()
		{
			return StringCache[10] ?? Decode(10, 90, 9);
		}

		public static string GetString11()
		{
			return StringCache[11] ?? Decode(11, 99, 1);
		}

		public static string GetString12()
		{
			return StringCache[12] ?? Decode(12, 100, 18);
		}

		public static string GetString13()
		{
			return StringCache[13] ?? Decode(13, 118, 13);
		}

		public static string GetString14()
		{
			return StringCache[14] ?? Decode(14, 131, 16);
		}

		public static string GetString15()
		{
			return StringCache[15] ?? Decode(15, 147, 29);
		}

		public static string GetString16()
		{
			return StringCache[16] ?? Decode(16, 176, 5);
		}

		public static string GetString17()
		{
			return StringCache[17] ?? Decode(17, 181, 25);
		}

		public static string GetString18()
		{
			return StringCache[18] ?? Decode(18, 206, 6);
		}

		public static string GetString19()
		{
			return StringCache[19] ?? Decode(19, 212, 7);
		}

		public static string GetString20()
		{
			return StringCache[20] ?? Decode(20, 219, 13);
		}

		public static string GetString21()
		{
			return StringCache[21] ?? Decode(21, 232, 6);
		}

		public static string GetString22()
		{
			return StringCache[22] ?? Decode(22, 238, 6);
		}

		public static string GetString23()
		{
			return StringCache[23] ?? Decode(23, 244, 5);
		}

		public static string GetString24()
		{
			return StringCache[24] ?? Decode(24, 249, 3);
		}

		public static string GetString25()
		{
			return StringCache[25] ?? Decode(25, 252, 2);
		}

		public static string GetString26()
		{
			return StringCache[26] ?? Decode(26, 254, 15);
		}

		public static string GetString27()
		{
			return StringCache[27] ?? Decode(27, 269, 6);
		}

		public static string GetString28()
		{
			return StringCache[28] ?? Decode(28, 275, 4);
		}

		public static string GetString29()
		{
			return StringCache[29] ?? Decode(29, 279, 17);
		}

		public static string GetString30()
		{
			return StringCache[30] ?? Decode(30, 296, 11);
		}

		public static string GetString31()
		{
			return StringCache[31] ?? Decode(31, 307, 8);
		}

		public static string GetString32()
		{
			return StringCache[32] ?? Decode(32, 315, 6);
		}

		public static string GetString33()
		{
			return StringCache[33] ?? Decode(33, 321, 19);
		}

		public static string GetString34()
		{
			return StringCache[34] ?? Decode(34, 340, 10);
		}

		public static string GetString35()
		{
			return StringCache[35] ?? Decode(35, 350, 5);
		}

		public static string GetString36()
		{
			return StringCache[36] ?? Decode(36, 355, 48);
		}

		public static string GetString37()
		{
			return StringCache[37] ?? Decode(37, 403, 4);
		}

		public static string GetString38()
		{
			return StringCache[38] ?? Decode(38, 407, 31);
		}

		/// <summary>
		/// Longest entry: 87 bytes from position 438, ending just before entry 40 at 525.
		/// </summary>
		public static string GetString39()
		{
			return StringCache[39] ?? Decode(39, 438, 87);
		}

		public static string GetString40()
		{
			return StringCache[40] ?? Decode(40, 525, 28);
		}

		public static string GetString41()
		{
			return StringCache[41] ?? Decode(41, 553, 15);
		}

		public static string GetString42()
		{
			return StringCache[42] ?? Decode(42, 568, 22);
		}

		/// <summary>
		/// Last entry, spanning positions 590 to 624 in slot 43, the final index of the 44-slot
		/// cache, so adding an accessor needs a larger cache array.
		/// </summary>
		public static string GetString43()
		{
			return StringCache[43] ?? Decode(43, 590, 35);
		}
	}
}
