// Stand-in for SQL Server, for machines without one: `mono SqlServer.exe <port> <database file>`
// listens on 127.0.0.1 only and speaks the part of TDS 7.4 that SqlClient uses to open a
// connection and run a text query. PRELOGIN is answered with encryption not supported, LOGIN7
// with LOGINACK, ENVCHANGE (database) and DONE; login is not checked. An SQLBatch runs on the
// SQLite database file (made from stubs/attendance.sql) through Mono.Data.Sqlite, with
// CONVERT(DateTime,'...') turned into the text literal 'yyyy-MM-dd HH:mm:ss' that CHECKTIME
// holds, and is answered with COLMETADATA, ROW and DONE, or an ERROR token and DONE.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    internal static class Program
    {
        private const byte SqlBatch = 0x01, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
        private const int PacketSize = 4096;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static string database;

        private static void Main(string[] args)
        {
            database = args[1];
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1," + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        if (type == PreLogin)
                            Send(stream, PreLoginReply());
                        else if (type == Login7)
                            Send(stream, LoginReply(message));
                        else if (type == SqlBatch)
                            Send(stream, Run(message));
                        else if (type == Attention)
                            Send(stream, Done(0x20, 0));
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>Reads the packets of one message up to the one marked end of message.</summary>
        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFull(stream, header, 8))
                    return null;
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFull(stream, body, body.Length))
                    return null;
                message.Write(body, 0, body.Length);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private static bool ReadFull(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return false;
            return true;
        }

        /// <summary>Sends a reply in packets of at most PacketSize bytes.</summary>
        private static void Send(Stream stream, byte[] payload)
        {
            byte id = 1;
            int offset = 0;
            do
            {
                int length = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + length == payload.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = Reply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = id++;
                Buffer.BlockCopy(payload, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            }
            while (offset < payload.Length);
        }

        /// <summary>VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off).</summary>
        private static byte[] PreLoginReply()
        {
            byte[][] options = { new byte[] { 14, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            MemoryStream reply = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length }, 0, 5);
                offset += options[i].Length;
            }
            reply.WriteByte(0xFF);
            foreach (byte[] option in options)
                reply.Write(option, 0, option.Length);
            return reply.ToArray();
        }

        private static byte[] LoginReply(byte[] login)
        {
            int at = BitConverter.ToUInt16(login, 68), length = BitConverter.ToUInt16(login, 70);
            string name = Encoding.Unicode.GetString(login, at, length * 2);
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            Token(w, 0xAD, t =>
            {
                t.Write((byte)1);
                t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarChar(t, "SqlServer stand-in");
                t.Write(new byte[] { 14, 0, 0, 0 });
            });
            Token(w, 0xE3, t =>
            {
                t.Write((byte)1);
                BVarChar(t, name);
                BVarChar(t, "");
            });
            w.Write(Done(0, 0));
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        /// <summary>Runs the batch's text (after ALL_HEADERS) on the database.</summary>
        private static byte[] Run(byte[] batch)
        {
            int headers = BitConverter.ToInt32(batch, 0);
            string sql = Encoding.Unicode.GetString(batch, headers, batch.Length - headers);
            sql = Regex.Replace(sql, @"CONVERT\s*\(\s*DateTime\s*,\s*'([^']*)'\s*\)", m => "'"
                + DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'", RegexOptions.IgnoreCase);
            DataTable dt = new DataTable();
            try
            {
                // Each batch opens its own connection to the file and disposes it when the batch
                // ends. Nothing a batch leaves behind, such as an open transaction or a temporary
                // table, carries over to the next batch on the same TDS connection, as it would in
                // a SQL Server session.
                using (SqliteConnection conn = new SqliteConnection("Data Source=" + database + ";FailIfMissing=True"))
                using (SqliteDataAdapter da = new SqliteDataAdapter(sql, conn))
                    da.Fill(dt);
            }
            catch (Exception ex)
            {
                return Error(ex.Message);
            }
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            w.Write((byte)0x81);
            w.Write((ushort)dt.Columns.Count);
            foreach (DataColumn c in dt.Columns)
            {
                w.Write(0);
                w.Write((ushort)0x0001);
                TypeInfo(w, c.DataType);
                BVarChar(w, c.ColumnName);
            }
            foreach (DataRow row in dt.Rows)
            {
                w.Write((byte)0xD1);
                foreach (DataColumn c in dt.Columns)
                    Value(w, c.DataType, row[c]);
            }
            w.Write(Done(0x10, dt.Rows.Count));
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        /// <summary>bigint, float and datetime as their nullable TDS types, anything else as nvarchar(4000).</summary>
        private static void TypeInfo(BinaryWriter w, Type type)
        {
            // Every integer column goes out as an 8-byte INTN, and SqlClient reads that as a long.
            // A real server would send an int column as a 4-byte int. Every column that is not
            // integer, double or DateTime is sent as nvarchar, whatever its declared type.
            if (type == typeof(long) || type == typeof(int))
                w.Write(new byte[] { 0x26, 8 });
            else if (type == typeof(double))
                w.Write(new byte[] { 0x6D, 8 });
            else if (type == typeof(DateTime))
                w.Write(new byte[] { 0x6F, 8 });
            else
            {
                w.Write((byte)0xE7);
                w.Write((ushort)8000);
                w.Write(Collation);
            }
        }

        private static void Value(BinaryWriter w, Type type, object value)
        {
            bool isNull = value == DBNull.Value;
            if (type == typeof(long) || type == typeof(int) || type == typeof(double) || type == typeof(DateTime))
            {
                w.Write((byte)(isNull ? 0 : 8));
                if (isNull)
                    return;
                if (type == typeof(double))
                    w.Write(Convert.ToDouble(value));
                else if (type == typeof(DateTime))
                {
                    // Days since 1900-01-01, then 1/300 seconds since midnight.
                    DateTime time = (DateTime)value;
                    w.Write((int)(time.Date - new DateTime(1900, 1, 1)).TotalDays);
                    w.Write((uint)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3));
                }
                else
                    w.Write(Convert.ToInt64(value));
            }
            else if (isNull)
                w.Write((ushort)0xFFFF);
            else
            {
                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                w.Write((ushort)text.Length);
                w.Write(text);
            }
        }

        private static byte[] Error(string message)
        {
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            Token(w, 0xAA, t =>
            {
                t.Write(50000);
                t.Write((byte)1);
                t.Write((byte)16);
                t.Write((ushort)message.Length);
                t.Write(Encoding.Unicode.GetBytes(message));
                BVarChar(t, "SqlServer stand-in");
                BVarChar(t, "");
                t.Write(1);
            });
            w.Write(Done(0x02, 0));
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        /// <summary>
        /// The current command is always 0xC1, whatever the statement was.
        /// </summary>
        private static byte[] Done(ushort status, long rows)
        {
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0xC1);
            w.Write(rows);
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        /// <summary>A token with a two-byte length before its body.</summary>
        private static void Token(BinaryWriter w, byte token, Action<BinaryWriter> body)
        {
            BinaryWriter t = new BinaryWriter(new MemoryStream());
            body(t);
            byte[] bytes = ((MemoryStream)t.BaseStream).ToArray();
            w.Write(token);
            w.Write((ushort)bytes.Length);
            w.Write(bytes);
        }

        private static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}
