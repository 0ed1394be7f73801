// Stand-in for Microsoft.Deployment.Compression.Cab's CabEngine, which is not served. Only what the
// policy blob reader (121 BlobReader) calls is here: list the files of a cabinet held in a stream
// and unpack one of them. It reads the cabinet format (MSCF header, folders, files, data blocks)
// with the data stored uncompressed or MSZIP-compressed; other compressions throw.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Microsoft.Deployment.Compression.Cab
{
    /// <summary>A file listed in a cabinet.</summary>
    public class CabFileInfo
    {
        internal CabFileInfo(string name, long length, int folder, long offset)
        {
            Name = name;
            Length = length;
            Folder = folder;
            Offset = offset;
        }

        public string Name { get; }

        public long Length { get; }

        internal int Folder { get; }

        internal long Offset { get; }
    }

    /// <summary>Reads cabinets that start at the beginning of the given stream.</summary>
    public class CabEngine : IDisposable
    {
        private const ushort FlagPrevCabinet = 1;
        private const ushort FlagNextCabinet = 2;
        private const ushort FlagReservePresent = 4;
        private const int CompressionNone = 0;
        private const int CompressionMsZip = 1;
        private const int MsZipWindow = 32768;

        private sealed class Folder
        {
            public long FirstData;
            public int DataCount;
            public int Compression;
        }

        private sealed class Cabinet
        {
            public readonly List<Folder> Folders = new List<Folder>();
            public readonly List<CabFileInfo> Files = new List<CabFileInfo>();
            public int DataReserve;
        }

        public IList<CabFileInfo> GetFileInfo(Stream stream)
        {
            return ReadCabinet(stream).Files;
        }

        /// <summary>Returns the named file's bytes (names compare ignoring case).</summary>
        public Stream Unpack(Stream stream, string fileName)
        {
            var cabinet = ReadCabinet(stream);
            var file = cabinet.Files.FirstOrDefault(f => string.Equals(f.Name, fileName, StringComparison.OrdinalIgnoreCase))
                       ?? throw new FileNotFoundException("File not found in cabinet", fileName);
            var folderData = ReadFolder(stream, cabinet, cabinet.Folders[file.Folder]);
            return new MemoryStream(folderData, (int)file.Offset, (int)file.Length, false);
        }

        /// <summary>
        /// Dispose does nothing in this stub, because it holds no resources between calls;
        /// ReadCabinet and ReadFolder seek the caller's stream each time and leave it open.
        /// </summary>
        public void Dispose()
        {
        }

        private static Cabinet ReadCabinet(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            var reader = new BinaryReader(stream, Encoding.ASCII, true);
            if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "MSCF")
            {
                throw new InvalidDataException("Not a cabinet file");
            }

            reader.ReadUInt32(); // reserved
            reader.ReadUInt32(); // cabinet size
            reader.ReadUInt32(); // reserved
            long filesOffset = reader.ReadUInt32();
            reader.ReadUInt32(); // reserved
            reader.ReadUInt16(); // version
            int folderCount = reader.ReadUInt16();
            int fileCount = reader.ReadUInt16();
            int flags = reader.ReadUInt16();
            reader.ReadUInt16(); // set id
            reader.ReadUInt16(); // cabinet number
            var cabinet = new Cabinet();
            int folderReserve = 0;
            if ((flags & FlagReservePresent) != 0)
            {
                int headerReserve = reader.ReadUInt16();
                folderReserve = reader.ReadByte();
                cabinet.DataReserve = reader.ReadByte();
                reader.ReadBytes(headerReserve);
            }

            if ((flags & FlagPrevCabinet) != 0)
            {
                ReadString(reader);
                ReadString(reader);
            }

            if ((flags & FlagNextCabinet) != 0)
            {
                ReadString(reader);
                ReadString(reader);
            }

            for (int i = 0; i < folderCount; i++)
            {
                var folder = new Folder { FirstData = reader.ReadUInt32(), DataCount = reader.ReadUInt16(), Compression = reader.ReadUInt16() & 0x000F };
                reader.ReadBytes(folderReserve);
                cabinet.Folders.Add(folder);
            }

            stream.Seek(filesOffset, SeekOrigin.Begin);
            for (int i = 0; i < fileCount; i++)
            {
                long length = reader.ReadUInt32();
                long offset = reader.ReadUInt32();
                int folder = reader.ReadUInt16();
                // The date, time and attribute fields are skipped, so this stub's CabFileInfo has
                // no LastWriteTime or Attributes, unlike the library's file info, which carries
                // them.
                reader.ReadUInt16(); // date
                reader.ReadUInt16(); // time
                reader.ReadUInt16(); // attributes
                cabinet.Files.Add(new CabFileInfo(ReadString(reader), length, folder, offset));
            }

            return cabinet;
        }

        private static string ReadString(BinaryReader reader)
        {
            var bytes = new List<byte>();
            for (byte b = reader.ReadByte(); b != 0; b = reader.ReadByte())
            {
                bytes.Add(b);
            }

            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        private static byte[] ReadFolder(Stream stream, Cabinet cabinet, Folder folder)
        {
            // Only uncompressed and MSZIP folders are read; any other compression type throws
            // NotSupportedException here, unlike the library's CabEngine, which also unpacks LZX
            // and Quantum folders through the Windows cabinet API.
            if (folder.Compression != CompressionNone && folder.Compression != CompressionMsZip)
            {
                throw new NotSupportedException($"Cabinet compression type {folder.Compression} is not supported");
            }

            stream.Seek(folder.FirstData, SeekOrigin.Begin);
            var reader = new BinaryReader(stream, Encoding.ASCII, true);
            var output = new MemoryStream();
            for (int i = 0; i < folder.DataCount; i++)
            {
                reader.ReadUInt32(); // checksum
                int compressed = reader.ReadUInt16();
                int uncompressed = reader.ReadUInt16();
                reader.ReadBytes(cabinet.DataReserve);
                var data = reader.ReadBytes(compressed);
                if (folder.Compression == CompressionNone)
                {
                    output.Write(data, 0, data.Length);
                }
                else
                {
                    InflateMsZipBlock(data, uncompressed, output);
                }
            }

            return output.ToArray();
        }

        /// <summary>
        /// An MSZIP block is "CK" and a deflate stream that may refer back to the previous 32 KB of
        /// output. Those bytes are put in front as a stored (uncompressed) deflate block, so the
        /// block's back references find them.
        /// </summary>
        private static void InflateMsZipBlock(byte[] data, int uncompressed, MemoryStream output)
        {
            if (data.Length < 2 || data[0] != 'C' || data[1] != 'K')
            {
                throw new InvalidDataException("Bad MSZIP block signature");
            }

            int historyLength = (int)Math.Min(output.Length, MsZipWindow);
            var input = new MemoryStream();
            input.WriteByte(0); // not final, stored
            input.WriteByte((byte)historyLength);
            input.WriteByte((byte)(historyLength >> 8));
            input.WriteByte((byte)~historyLength);
            input.WriteByte((byte)(~historyLength >> 8));
            input.Write(output.GetBuffer(), (int)output.Length - historyLength, historyLength);
            input.Write(data, 2, data.Length - 2);
            input.Position = 0;
            using var inflater = new DeflateStream(input, CompressionMode.Decompress);
            var block = new byte[historyLength + uncompressed];
            int read = 0;
            while (read < block.Length)
            {
                int n = inflater.Read(block, read, block.Length - read);
                if (n == 0)
                {
                    throw new InvalidDataException("MSZIP block is shorter than its stated size");
                }

                read += n;
            }

            output.Write(block, historyLength, uncompressed);
        }
    }
}
