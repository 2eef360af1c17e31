using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Checksum;

namespace ICSharpCode.SharpZipLib.GZip
{

	/// <summary>
	/// Writes a gzip stream: a ten-byte header on construction, raw deflate data, then a footer of
	/// CRC-32 and input length, both little-endian.
	/// </summary>
	public class GZipOutputStream : DeflaterOutputStream
	{
		protected Crc32 	crc 	= new Crc32();

		public GZipOutputStream(Stream baseOutputStream) : this(baseOutputStream, 4096) {}

		/// <summary>
		/// The deflater is created with its zlib wrapper turned off, because gzip carries its own
		/// header and checksum around raw deflate data.
		/// </summary>
		public GZipOutputStream(Stream baseOutputStream, int size) : base(baseOutputStream, new Deflater(Deflater.DEFAULT_COMPRESSION, true), size)
		{
			// The header goes straight to the base stream before any compressed byte, so it must
			// be written here and not on the first Write.
			WriteHeader();
		}

		private void WriteHeader()
		{
			// The header's time is in seconds since 1970, UTC.
			int mod_time = (int)((DateTime.UtcNow - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerSecond);
			byte[] gzipHeader = {

							(byte)(GZipConstants.GZIP_MAGIC >> 8),
							unchecked((byte) GZipConstants.GZIP_MAGIC),
							(byte) Deflater.DEFLATED,
							0,					// Flags
							(byte) mod_time,
							(byte)(mod_time >> 8),
							(byte)(mod_time >> 16),
							(byte)(mod_time >> 24),
							0,					// Extra flags
							(byte) 255// OTHER;
							};

			baseOutputStream_.Write(gzipHeader, 0, gzipHeader.Length);
		}

		public override void Write(byte[] buf, int off, int len)
		{
			// The CRC covers the uncompressed bytes, so it is updated before they are handed to
			// the deflater.
			crc.Update(new ArraySegment<byte>(buf, off, len));
			base.Write(buf, off, len);
		}

		public override void Close()
		{
			// Finish writes the footer; closing the base stream first would lose it.
			Finish();
			if (IsStreamOwner)
				baseOutputStream_.Close();
		}

		public void SetLevel(int level)
		{
			if (level < Deflater.BEST_SPEED)
			{
			throw new ArgumentOutOfRangeException("level");
			}

			deflater_.SetLevel(level);
		}

		public int GetLevel()
		{
			return deflater_.GetLevel();
		}

		public override void Finish()
		{
			// A stream already finished has its footer; Close after Finish writes nothing more.
			if (deflater_.IsFinished)
				return;
			base.Finish();

			// The footer's size field holds the input length in 32 bits; TotalIn is a long, so
			// the cast takes the length modulo 2^32.
			int totalIn = (int)deflater_.TotalIn;
			int crcValue = (int) (crc.Value & 0xffffffff);

			// CRC value.
			byte[] footer =
			{
				(byte) crcValue,
				(byte) (crcValue >> 8),
				(byte) (crcValue >> 16),
				(byte) (crcValue >> 24),
				(byte) totalIn,
				(byte) (totalIn >> 8),
				(byte) (totalIn >> 16),
				(byte) (totalIn >> 24)
			};

			baseOutputStream_.Write(footer, 0, footer.Length);
		}
	}
}
