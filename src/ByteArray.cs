/*
 * Accumulates bytes written one at a time into an in-memory stream and returns them all as one
 * array.
 */
using System.IO;
 
internal class ByteArray      {
 
			// Fields
			private MemoryStream stream;
			private BinaryWriter writer;
 
 
			// Methods
			public ByteArray()
			{
				this.stream = new MemoryStream();
				this.writer = new BinaryWriter(this.stream);
			}
 
			public void writeByte(byte value)
			{
				this.writer.Write(value);
			}
 
			public byte[] GetAllBytes()
			{
				byte[] buffer = new byte[this.stream.Length];
				// Rewind so Read copies from the first byte.
				this.stream.Position = 0L;
				this.stream.Read(buffer, 0, buffer.Length);
				return buffer;
			}
		}
