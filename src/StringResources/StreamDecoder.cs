/*
 * Turns a resource stream into bytes. After a short header, the payload may be DES-decrypted and
 * then deflate-decompressed, depending on flag bits in the header. Both steps write into static
 * MemoryStream buffers shared by all calls, so DecompressLocked holds syncRoot around the work;
 * Decompress makes an unlocked call if locking raises HostProtectionException.
 */
using System;
using System.Reflection;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Security.Cryptography;

namespace StringResources
{
	internal class StreamDecoder
	{
		private static readonly object syncRoot;
		private static readonly System.IO.MemoryStream decryptBuffer;
		private static readonly System.IO.MemoryStream inflateBuffer;

		static StreamDecoder()
		{
			decryptBuffer = new System.IO.MemoryStream(0);
			inflateBuffer = new System.IO.MemoryStream(0);
			syncRoot = new System.Object();
		}

		public StreamDecoder()
		{
		}
		
		/// <summary>
		/// Reads the 16 hex digits after PublicKeyToken= in the assembly's full name and returns
		/// them as 8 bytes in text order. For 0123456789abcdef that gives 01 23 45 67 89 AB CD EF,
		/// because GetBytes is little-endian on usual platforms and the array is then reversed. A
		/// null token, a missing token or any parse error returns null.
		/// </summary>
		private static byte[] GetPublicKeyToken(System.Reflection.Assembly assembly)
		{
			try
			{
				string fullName = assembly.FullName;
				
				int tokenIndex = fullName.IndexOf("PublicKeyToken=");
				if(tokenIndex < 0)
				{
					//try lower case		
					tokenIndex = fullName.IndexOf("publickeytoken=");
				}
				if(tokenIndex < 0)
				{
					return null;
				}
				tokenIndex += 15;
				
				if(fullName[tokenIndex] == 'n' || fullName[tokenIndex] == 'N')
					return null;
				string tokenText = fullName.Substring(tokenIndex,16);
				long token = Int64.Parse(tokenText,System.Globalization.NumberStyles.HexNumber);
				
				byte[] tokenBytes = BitConverter.GetBytes(token);
				System.Array.Reverse(tokenBytes);
		
				return tokenBytes;
			}
			catch
			{
				return null;
			}
		}
		
		internal static byte[] DecompressLocked(System.IO.Stream input)
		{
			lock(syncRoot)
				return DecryptAndInflate(97L, input);
		}
		
		internal static byte[] Decompress(long marker, System.IO.Stream input)
		{
			try
			{
				return DecompressLocked(input);
			}
			catch(HostProtectionException)
			{
				return DecryptAndInflate(97, input);
			}
		}
		
		internal static byte[] DecryptAndInflate(long marker, System.IO.Stream input)
		{
			System.IO.Stream source = input;
			System.IO.MemoryStream result = null;

			
			for(int i=1;i<4;i++)
			{
				input.ReadByte();
			}
			// Three header bytes are skipped; the fourth, inverted in its low 8 bits, holds the
			// flags. Example: 0xF5 inverts to 0x0A, which sets bit 2 (decrypt) and bit 8
			// (inflate).
			ushort flags = (ushort)input.ReadByte();
			flags = (ushort)~(byte)flags;

			if((flags & 2) > 0)
			{
				System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
				byte[] iv = new byte[8];
				input.Read(iv, 0, 8);
				
				des.IV = iv;

				byte[] key = new byte[8];
				input.Read(key, 0, 8);
				bool keyIsEmpty = true;
				foreach(byte keyByte in key)
					if(keyByte!=0)
				{
					keyIsEmpty = false;
					break;
				}

				// When the key bytes read from the stream are all zero, the public key token bytes
				// are used instead.
				if(keyIsEmpty)
					key = GetPublicKeyToken(System.Reflection.Assembly.GetExecutingAssembly());
				des.Key = key;

				decryptBuffer.Position = 0;
				
				System.Security.Cryptography.ICryptoTransform decryptor = des.CreateDecryptor();
				int inputBlockSize = decryptor.InputBlockSize;

				byte[] outputBlock = new byte[decryptor.OutputBlockSize];
				byte[] inputBlock = new byte[decryptor.InputBlockSize];

				int position = (int)input.Position;
				// Whole blocks go through TransformBlock while more than one block remains, and
				// the last block goes through TransformFinalBlock. With 8-byte blocks, position 20
				// and length 60, the loop decrypts bytes 20 to 52, and the final call gets bytes
				// 52 to 60.
				while(position + inputBlockSize < input.Length)
				{
					input.Read(inputBlock, 0, inputBlockSize);
					int written = decryptor.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
					decryptBuffer.Write(outputBlock, 0, written);
					position+=inputBlockSize;
				}
				input.Read(inputBlock, 0, (int)(input.Length - position));

				byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, (int)(input.Length - position));
				decryptBuffer.Write(finalBlock, 0, finalBlock.Length);
				
				source = decryptBuffer;
				source.Position = 0;
				result = decryptBuffer;
			}
			if((flags & 8) > 0)
			{
				inflateBuffer.Position = 0;
				
				// Inflates from the decrypted buffer if bit 2 was set, otherwise directly from the
				// input; reading stops at the first read that returns fewer than 1000 bytes.
				System.IO.Compression.DeflateStream deflate = new System.IO.Compression.DeflateStream(source, System.IO.Compression.CompressionMode.Decompress);
				int bufferSize = 1000;

				byte[] buffer = new byte[bufferSize];
				
				int read;
				do
				{
					read = deflate.Read(buffer, 0, bufferSize);
					if(read>0)
						inflateBuffer.Write(buffer, 0, read);
				}
				while(read>=bufferSize);
				result = inflateBuffer;

			}
			if(result!=null)
				return result.ToArray();
			else
			{
				// With neither flag set, the rest of the input after the header is returned
				// unchanged.
				byte[] remaining = new byte[input.Length-input.Position];
				input.Read(remaining,0,remaining.Length);
				return remaining;
			}
		}
	}
}
