using System;
using System.Security.Cryptography;

namespace Obrotro.Diagnostics.Tracing
{
	/// <summary>
	/// Encapsulates functionality described by <a href="http://www.ietf.org/rfc/rfc4122.txt">RFC4122</a>:
	/// A Universally Unique IDentifier (UUID) <see cref="URN"/> Namespace
	/// 
	/// <para>A <i>Universally Unique IDentifier</i> (UUID) <see href="URN">URN</see>
	/// Namespace is defined.  A UUID is 128 bits long, and requires no
	/// central registration process.</para> 
	/// </summary>
	public static class Rfc4122
	{
		/// <summary>
		/// Creates a <see cref="Guid"/> from a specified name, using a Namespace Version 5 (SHA1 hashed) UUID.
		/// </summary>
		/// <param name="name">A string that contains a name.</param>
		/// <returns>
		/// Returns a new Guid, using the name provided.
		/// </returns>
		public static Guid GenerateGuidFromName(string name)
		{
			// If no name provided, throw ArgumentNullException
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			// The buffer holds 16 namespace bytes followed by two bytes per UTF-16 code unit of
			// the name.
			byte[] bytes = new byte[name.Length * 2 + 16];

			uint time_low = 0x482c2db2;
			uint time_mid = 0xc39047c8;
			uint time_hi_and_version = 0x87f81a15;
			uint clock_seq_hi_and_reserved_and_node_low = 0xbfc130fb;

			// The four words are stored most significant byte first at offsets 0, 4, 8 and 12.
			for (int i = 3; 0 <= i; i--)
			{
				bytes[i] = (byte)time_low; time_low >>= 8;
				bytes[i + 4] = (byte)time_mid; time_mid >>= 8;
				bytes[i + 8] = (byte)time_hi_and_version; time_hi_and_version >>= 8;
				bytes[i + 12] = (byte)clock_seq_hi_and_reserved_and_node_low; clock_seq_hi_and_reserved_and_node_low >>= 8;
			}

			for (int i = 0; i < name.Length; i++)
			{
				// Each character is written big-endian, high byte first. For example, 'A' (0x0041)
				// becomes 0x00, 0x41.
				bytes[2 * i + 16 + 1] = (byte)name[i];
				bytes[2 * i + 16] = (byte)(name[i] >> 8);
			}

			using (var sha1 = SHA1.Create())
			{
				var hash = sha1.ComputeHash(bytes);

				// Hash bytes 0 to 7 are read in reverse order within each field, because the Guid
				// constructor takes those fields as integers.
				time_low = (uint)(hash[3] << 24) + (uint)(hash[2] << 16) + (uint)(hash[1] << 8) + hash[0];
				time_mid = (ushort)((hash[5] << 8) + hash[4]);
				time_hi_and_version = (ushort)((hash[7] << 8) + hash[6]);

				// The top four bits of this field are replaced with 5 to mark the version. For
				// example, 0xABCD becomes 0x5BCD.
				time_hi_and_version = (ushort)((time_hi_and_version & 0x0fff) | 0x5 << 12);

				return new Guid(
					(int)time_low, (short)time_mid, (short)time_hi_and_version,
					hash[8], hash[9], hash[10], hash[11], hash[12], hash[13], hash[14], hash[15]);
			}
		}
	}
}
