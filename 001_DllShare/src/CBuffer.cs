using System;
using System.Text;
using System.Collections.Generic;

namespace DllShare
{
    public class CBuffer
    {
        /// <summary>
        /// The array never grows on its own, so writes past its end fail instead of extending it.
        /// GetBuffer and SetBuffer hand the array itself in and out, so changes made elsewhere are
        /// seen here.
        /// </summary>
        private byte[] Buffer;
        /// <summary>
        /// The two cursors are independent, so a filled buffer can be re-read from 0 without moving
        /// the write position. Neither cursor is checked against the array length when set.
        /// </summary>
        private int ReadPointer = 0;
        private int WritePointer = 0;

        public CBuffer(int Size)
        {
            Buffer = new byte[Size];
        }

        public int GetSize()
        {
            return Buffer.Length;
        }

        public byte[] GetBuffer()
        {
            return Buffer;
        }

        /// <summary>
        /// Swaps the backing array without resetting either cursor, so both keep their old offsets
        /// into the new array.
        /// </summary>
        public void SetBuffer(byte[] _Buffer)
        {
            Buffer = _Buffer;
        }

        /// <summary>
        /// Array.Resize keeps existing bytes up to the new length and zero-fills any added bytes.
        /// The cursors are unchanged and may now point past the end.
        /// </summary>
        public void Resize(int n)
        {
            Array.Resize(ref Buffer, n);
        }

        public void SetReadPointer(int n)
        {
            ReadPointer = n;
        }

        public void AddReadPointer(int n)
        {
            ReadPointer += n;
        }

        public int GetReadPointer()
        {
            return ReadPointer;
        }

        /// <summary>
        /// Reads by absolute index and neither uses nor moves ReadPointer.
        /// </summary>
        public byte GetDataAt(int n)
        {
            return Buffer[n];
        }

        /// <summary>
        /// Unlike most readers, this one and GetDataByte have no try/catch, so a read past the end
        /// throws IndexOutOfRangeException to the caller. Any nonzero byte reads as true.
        /// </summary>
        public bool GetDataBool()
        {
            bool i = BitConverter.ToBoolean(Buffer, ReadPointer);
            ReadPointer++;
            return (i);
        }

        public byte GetDataByte()
        {
            byte i = Buffer[ReadPointer];
            ReadPointer++;
            return i;
        }

        //  Little Endian ( x86 )
        public ushort GetDataUShort(bool LittleEndian)
        {
            // Calls the host-order read when true and the byte-swapped read otherwise. The int,
            // uint and setter overloads follow the same pattern.
            if (LittleEndian)
                return GetDataUShort();
            else
                return GetDataUShortE();
        }

        //  Little Endian ( x86 )
        public ushort GetDataUShort()
        {
            // The pointer advances only after the conversion succeeds. On a short buffer the
            // message is logged, 0 is returned and ReadPointer stays put.
            try
            {
                ushort us = BitConverter.ToUInt16(Buffer, ReadPointer);
                ReadPointer += 2;
                return us;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.GetDataUShort() : " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Copies the two bytes in reverse order before converting. For bytes 0x12 0x34 at
        /// ReadPointer, Buf becomes {0x34, 0x12}, which BitConverter on a little-endian host reads
        /// as 0x1234.
        /// </summary>
        public ushort GetDataUShortE()
        {
            try
            {
                byte[] Buf = new byte[2];
                Buf[0] = Buffer[ReadPointer + 1];
                Buf[1] = Buffer[ReadPointer];
                ushort us = BitConverter.ToUInt16(Buf, 0);

                ReadPointer += 2;
                return us;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.GetDataUShortE() : " + e.Message);
                return 0;
            }
        }

        public int GetDataInt(bool LittleEndian)
        {
            if (LittleEndian)
                return GetDataInt();
            else
                return GetDataIntE();
        }

        //  Little Endian ( x86 )
        public int GetDataInt()
        {
            try
            {
                int i = BitConverter.ToInt32(Buffer, ReadPointer);
                ReadPointer += 4;
                return i;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.GetDataInt() : " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Reverses four bytes the same way. For example, 0x00 0x00 0x01 0x02 becomes {0x02, 0x01,
        /// 0x00, 0x00}, which gives 258 on a little-endian host. An index past the end throws
        /// inside the loop, so the pointer is not advanced.
        /// </summary>
        public int GetDataIntE()
        {
            try
            {
                byte[] Buf = new byte[4];
                for (int i = 0; i < 4; i++)
                    Buf[i] = Buffer[ReadPointer + 3 - i];
                int data = BitConverter.ToInt32(Buf, 0);

                ReadPointer += 4;
                return data;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.GetDataIntE() : " + e.Message);
                return 0;
            }
        }

        public uint GetDataUInt(bool LittleEndian)
        {
            if (LittleEndian)
                return GetDataUInt();
            else
                return GetDataUIntE();
        }

        //  Little Endian ( x86 )
        public uint GetDataUInt()
        {
            try
            {
                uint i = BitConverter.ToUInt32(Buffer, ReadPointer);
                ReadPointer += 4;
                return i;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.GetDataUInt() : " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Uses the same reversal as GetDataIntE but reads the result as unsigned, so 0xFF 0xFF
        /// 0xFF 0xFF gives 4294967295 instead of -1.
        /// </summary>
        public uint GetDataUIntE()
        {
            try
            {
                byte[] Buf = new byte[4];
                for (int i = 0; i < 4; i++)
                    Buf[i] = Buffer[ReadPointer + 3 - i];
                uint data = BitConverter.ToUInt32(Buf, 0);

                ReadPointer += 4;
                return data;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.GetDataUIntE() : " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Decodes exactly Count bytes with Encoding.Default, zero bytes included, then advances by
        /// Count.
        /// </summary>
        public string GetNextString(int Count)
        {
            try
            {
                string s = System.Text.Encoding.Default.GetString(Buffer, ReadPointer, Count);
                ReadPointer += Count;

                return (s);
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.GetNextString(int) : " + e.Message);
                return "";
            }
        }

        /// <summary>
        /// Treats the field as fixed width and zero terminated. Array.IndexOf searches only the
        /// Count bytes from ReadPointer and returns an absolute index, hence end - ReadPointer as
        /// the length. For Count 8 and bytes 'A','B',0,... the result is "AB", but ReadPointer
        /// still moves by 8, so the next field starts after the padding.
        /// </summary>
        public string GetNextStringX(int Count)
        {
            try
            {
                string s;

                int end = Array.IndexOf(Buffer, (byte)0, ReadPointer, Count);
                if (end >= 0)
                    s = System.Text.Encoding.Default.GetString(Buffer, ReadPointer, end - ReadPointer);
                else
                    s = System.Text.Encoding.Default.GetString(Buffer, ReadPointer, Count);

                ReadPointer += Count;
                return (s);
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.GetNextStringX(int) : " + e.Message);
                return "";
            }
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits plus a space, so {0x0A, 0xFF} gives "0A FF
        /// ". If the range runs past the end, the digits appended so far are returned and
        /// ReadPointer does not move.
        /// </summary>
        public string GetNextHexString(int Count)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                for (int i = ReadPointer; i < ReadPointer + Count; i++)
                {
                    sb.Append(Buffer[i].ToString("X2") + " ");
                }
                ReadPointer += Count;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.GetNextHexString(int) : " + e.Message);
            }

            return (sb.ToString());
        }

        public void SetWritePointer(int n)
        {
            WritePointer = n;
        }

        public void AddWritePointer(int n)
        {
            WritePointer += n;
        }

        public int GetWritePointer()
        {
            return WritePointer;
        }

        /// <summary>
        /// Stores one byte at WritePointer and advances it by one. On overflow the byte is dropped
        /// and the failure is logged.
        /// </summary>
        public void SetDataByte(byte data)
        {
            try
            {
                Buffer[WritePointer] = data;
                WritePointer++;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetDataByte(byte) : " + e.Message);
            }
        }

        //  Little Endian ( x86 )
        public void SetDataUShort(ushort data, bool LittleEndian)
        {
            if (LittleEndian)
                SetDataUShort(data);
            else
                SetDataUShortE(data);
        }

        /// <summary>
        /// Stores the bytes one at a time. If only one slot remains, the first byte is written and
        /// WritePointer moves by 1 before the failure is logged.
        /// </summary>
        public void SetDataUShort(ushort data)
        {
            try
            {
                byte[] b = System.BitConverter.GetBytes(data);
                Buffer[WritePointer] = b[0];
                WritePointer++;
                Buffer[WritePointer] = b[1];
                WritePointer++;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetDataUShort(ushort) : " + e.Message);
            }
        }

        /// <summary>
        /// Stores the high byte first, so 0x1234 becomes 0x12, 0x34. This is the inverse of
        /// GetDataUShortE.
        /// </summary>
        public void SetDataUShortE(ushort data)
        {
            try
            {
                byte[] b = System.BitConverter.GetBytes(data);
                Buffer[WritePointer] = b[1];
                WritePointer++;
                Buffer[WritePointer] = b[0];
                WritePointer++;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetDataUShortE(ushort) : " + e.Message);
            }
        }

        //  Little Endian ( x86 )
        public void SetDataInt(int data, bool LittleEndian)
        {
            if (LittleEndian)
                SetDataInt(data);
            else
                SetDataIntE(data);
        }

        /// <summary>
        /// Array.Copy checks that all four bytes fit before copying. On overflow nothing is written
        /// and WritePointer is unchanged.
        /// </summary>
        public void SetDataInt(int data)
        {
            try
            {
                byte[] b = BitConverter.GetBytes(data);
                Array.Copy(b, 0, Buffer, WritePointer, 4);
                WritePointer += 4;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetDataInt(int) : " + e.Message);
            }
        }

        /// <summary>
        /// Writes b[3] down to b[0], so on a little-endian host 258 is stored as 0x00 0x00 0x01
        /// 0x02. Unlike SetDataInt, an overflow leaves the bytes already written in place and the
        /// pointer partly advanced.
        /// </summary>
        public void SetDataIntE(int data)
        {
            try
            {
                byte[] b = BitConverter.GetBytes(data);
                Buffer[WritePointer] = b[3];
                WritePointer++;
                Buffer[WritePointer] = b[2];
                WritePointer++;
                Buffer[WritePointer] = b[1];
                WritePointer++;
                Buffer[WritePointer] = b[0];
                WritePointer++;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetDataIntE(int) : " + e.Message);
            }
        }

        //  Little Endian ( x86 )
        public void SetDataUInt(uint data, bool LittleEndian)
        {
            if (LittleEndian)
                SetDataUInt(data);
            else
                SetDataUIntE(data);
        }

        public void SetDataUInt(uint data)
        {
            try
            {
                byte[] b = BitConverter.GetBytes(data);
                Array.Copy(b, 0, Buffer, WritePointer, 4);
                WritePointer += 4;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetDataUInt(uint) : " + e.Message);
            }
        }

        /// <summary>
        /// Uses the same reversed byte order and partial-write behaviour as SetDataIntE, applied to
        /// an unsigned value.
        /// </summary>
        public void SetDataUIntE(uint data)
        {
            try
            {
                byte[] b = BitConverter.GetBytes(data);
                Buffer[WritePointer] = b[3];
                WritePointer++;
                Buffer[WritePointer] = b[2];
                WritePointer++;
                Buffer[WritePointer] = b[1];
                WritePointer++;
                Buffer[WritePointer] = b[0];
                WritePointer++;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetDataUIntE(uint) : " + e.Message);
            }
        }

        /// <summary>
        /// A null string is ignored. Otherwise the encoded bytes are copied with no length prefix
        /// or terminator, so a reader must know the length (GetNextString) or rely on zero padding
        /// (GetNextStringX).
        /// </summary>
        public void SetDataString(string data)
        {
            try
            {
                if (data == null) return;
                byte[] b = System.Text.Encoding.Default.GetBytes(data);
                Array.Copy(b, 0, Buffer, WritePointer, b.Length);
                WritePointer += b.Length;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetDataStringOnly(String) : " + e.Message);
            }
        }

        /// <summary>
        /// Copies the source's whole backing array, whatever its WritePointer is, so unused
        /// trailing bytes come along too. The source's cursors are not touched.
        /// </summary>
        public void SetData(CBuffer data)
        {
            try
            {
                if (data == null) return;
                byte[] b = data.Buffer;
                Array.Copy(b, 0, Buffer, WritePointer, b.Length);
                WritePointer += b.Length;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetData(CBuffer) : " + e.Message);
            }
        }

        /// <summary>
        /// Copies Length bytes starting at Index in the source array. Array.Copy rejects
        /// out-of-range arguments before copying anything.
        /// </summary>
        public void SetData(CBuffer data, int Index, int Length)
        {
            try
            {
                if (data == null) return;
                byte[] b = data.Buffer;
                Array.Copy(b, Index, Buffer, WritePointer, Length);
                WritePointer += Length;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetData(CBuffer) : " + e.Message);
            }
        }

        public void SetData(byte[] data)
        {
            try
            {
                if (data == null) return;
                Array.Copy(data, 0, Buffer, WritePointer, data.Length);
                WritePointer += data.Length;
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetData(byte[]) : " + e.Message);
            }
        }

        /// <summary>
        /// Writes one element at a time, so an overflow keeps the bytes stored before it.
        /// </summary>
        public void SetData(List<byte> data)
        {
            try
            {
                if (data == null) return;
                foreach (byte b in data)
                {
                    Buffer[WritePointer] = b;
                    WritePointer++;
                }
            }
            catch (Exception e)
            {
                CSystemLog.WriteMessage("CBuffer.SetData(List<byte>) : " + e.Message);
            }
        }
    }
}
