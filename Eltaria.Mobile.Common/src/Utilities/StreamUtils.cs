/*
 * Reads a whole stream into a byte array, starting from the beginning of seekable streams and
 * putting their position back afterwards.
 */
using System.IO;

namespace Eltaria.Mobile.Common.Utilities
{
	public static class StreamUtils
	{
		public static byte[] ReadToEnd(System.IO.Stream stream)
		{
			long originalPosition = 0;

			if (stream.CanSeek)
			{
				originalPosition = stream.Position;
				stream.Position = 0;
			}

			try
			{
				byte[] readBuffer = new byte[4096];

				int totalBytesRead = 0;
				int bytesRead;

				// The buffer starts at 4096 bytes. When it is full, one byte is probed, and if one
				// is there the buffer doubles and keeps it. A 5000-byte stream reads 4096 bytes,
				// probes into an 8192-byte buffer at 4097, reads 903 more and is trimmed to 5000.
				while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
				{
					totalBytesRead += bytesRead;

					if (totalBytesRead == readBuffer.Length)
					{
						int nextByte = stream.ReadByte();
						if (nextByte != -1)
						{
							var temp = new byte[readBuffer.Length * 2];
							System.Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
							System.Buffer.SetByte(temp, totalBytesRead, (byte)nextByte);
							readBuffer = temp;
							totalBytesRead++;
						}
					}
				}

				var buffer = readBuffer;
				if (readBuffer.Length == totalBytesRead)
				{
					return buffer;
				}

				buffer = new byte[totalBytesRead];
				System.Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);

				return buffer;
			}
			finally
			{
				if (stream.CanSeek)
				{
					stream.Position = originalPosition;
				}
			}
		}
	}
}
