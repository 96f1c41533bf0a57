// Stand-in for the head-office SQL Server that 007_ViceDisplay's DbHelper talks to: the TDS side.
// It speaks as much of TDS 7.4 as Mono's System.Data.SqlClient uses on DbHelper's path:
// PRELOGIN (answered without encryption), LOGIN7 (any user is let in), transaction manager
// requests (begin, commit, rollback) and RPC sp_executesql with nvarchar parameters, whose
// statement runs against the store (SysSystemStore). Anything else gets a SQL error back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HqSqlServer
{
    /// <summary>
    /// Listens on the loopback address only, unlike SQL Server, which can accept remote clients.
    /// Each client is served on its own background thread with its own SysSystemStore session. The
    /// server reads whole multi-packet requests, dispatches on the packet type and writes one reply
    /// per request. Any exception thrown during dispatch becomes an ERROR token plus a DONE with
    /// the error bit, and the connection is kept open.
    /// </summary>
    public class TdsServer
    {
        private const byte PacketReply = 0x04;
        private readonly TcpListener _listener;
        private readonly string _storePath;
        private long _lastTransaction;

        public TdsServer(int port, string storePath)
        {
            _storePath = storePath;
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>The port listened on (useful when started on port 0).</summary>
        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            SysSystemStore.Create(_storePath);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                using (SysSystemStore store = new SysSystemStore(_storePath))
                {
                    byte type;
                    byte[] request;
                    while ((request = ReadMessage(stream, out type)) != null)
                    {
                        Tokens reply = new Tokens();
                        try
                        {
                            switch (type)
                            {
                                case 0x12: PreLogin(reply); break;
                                // Every LOGIN7 is accepted without checking the user or password,
                                // whereas SQL Server rejects bad credentials with a login failure.
                                case 0x10: Login(request, reply); break;
                                case 0x0E: Transaction(request, store, reply); break;
                                case 0x03: Rpc(request, store, reply); break;
                                case 0x06: reply.Done(0xFD, 0x0020, 0, 0); break; // attention: acknowledged
                                default: throw new NotSupportedException("request type 0x" + type.ToString("X2") + " is not served");
                            }
                        }
                        catch (Exception ex)
                        {
                            reply = new Tokens();
                            reply.Error(ex.Message);
                            reply.Done(0xFD, 0x0002, 0, 0);
                        }
                        WriteMessage(stream, reply.ToArray());
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
            }
        }

        /// <summary>Reads one request (all its packets); null at the end of the stream.</summary>
        private static byte[] ReadMessage(Stream s, out byte type)
        {
            type = 0;
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            while (true)
            {
                if (!ReadFull(s, header, 8))
                {
                    return null;
                }
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadFull(s, body, body.Length))
                {
                    return null;
                }
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                {
                    return message.ToArray();
                }
            }
        }

        private static bool ReadFull(Stream s, byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0)
                {
                    return false;
                }
                got += n;
            }
            return true;
        }

        /// <summary>Writes one reply in packets of at most 4096 bytes.</summary>
        private static void WriteMessage(Stream s, byte[] data)
        {
            const int max = 4096 - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(max, data.Length - offset);
                bool last = offset + n == data.Length;
                byte[] packet = new byte[n + 8];
                packet[0] = PacketReply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                s.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            s.Flush();
        }

        /// <summary>PRELOGIN reply: version 11.0, encryption not supported, no instance, no MARS.</summary>
        private static void PreLogin(Tokens reply)
        {
            // Encryption is always answered as not supported, whereas SQL Server can negotiate
            // TLS, so a client that requires encryption cannot connect.
            byte[][] options = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] ids = { 0x00, 0x01, 0x02, 0x04 };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Byte(ids[i]);
                reply.BigEndian16(offset);
                reply.BigEndian16(options[i].Length);
                offset += options[i].Length;
            }
            reply.Byte(0xFF);
            foreach (byte[] o in options)
            {
                reply.Bytes(o);
            }
        }

        /// <summary>LOGIN7 reply: the database asked for, the collation, LOGINACK (TDS 7.4) and DONE.</summary>
        private static void Login(byte[] login, Tokens reply)
        {
            int dbOffset = BitConverter.ToUInt16(login, 68), dbChars = BitConverter.ToUInt16(login, 70);
            string database = dbChars > 0 ? Encoding.Unicode.GetString(login, dbOffset, dbChars * 2) : "master";

            Tokens env = new Tokens();
            env.Byte(1);
            env.BVarChar(database);
            env.BVarChar("master");
            reply.Byte(0xE3);
            reply.Block(env);

            env = new Tokens();
            env.Byte(7);
            env.Byte(5);
            env.Bytes(Tokens.Collation);
            env.Byte(0);
            reply.Byte(0xE3);
            reply.Block(env);

            Tokens ack = new Tokens();
            ack.Byte(1);
            ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            ack.BVarChar("HqSqlServer");
            ack.Bytes(new byte[] { 11, 0, 0, 0 });
            reply.Byte(0xAD);
            reply.Block(ack);

            reply.Done(0xFD, 0, 0, 0);
        }

        /// <summary>Transaction manager request: begin, commit or rollback on the store.</summary>
        private void Transaction(byte[] request, SysSystemStore store, Tokens reply)
        {
            int p = (int)BitConverter.ToUInt32(request, 0);
            int kind = BitConverter.ToUInt16(request, p);
            Tokens env = new Tokens();
            switch (kind)
            {
                case 5:
                    store.Begin();
                    env.Byte(8);
                    env.Byte(8);
                    env.Bytes(BitConverter.GetBytes(Interlocked.Increment(ref _lastTransaction)));
                    env.Byte(0);
                    break;
                case 7:
                case 8:
                    if (kind == 7)
                    {
                        store.Commit();
                    }
                    else
                    {
                        store.Rollback();
                    }
                    env.Byte((byte)(kind == 7 ? 9 : 10));
                    env.Byte(0);
                    env.Byte(8);
                    env.Bytes(request, DescriptorOffset(request), 8);
                    break;
                default:
                    // Only begin, commit and rollback are served; other transaction-manager
                    // requests, such as save points, get an error here, while SQL Server serves
                    // them.
                    throw new NotSupportedException("transaction request " + kind + " is not served");
            }
            reply.Byte(0xE3);
            reply.Block(env);
            reply.Done(0xFD, 0, 0, 0);
        }

        /// <summary>Where the transaction descriptor lies in the request's ALL_HEADERS (header type 2).</summary>
        private static int DescriptorOffset(byte[] request)
        {
            int end = (int)BitConverter.ToUInt32(request, 0);
            for (int p = 4; p < end; p += (int)BitConverter.ToUInt32(request, p))
            {
                if (BitConverter.ToUInt16(request, p + 4) == 2)
                {
                    return p + 6;
                }
            }
            throw new InvalidDataException("no transaction descriptor");
        }

        /// <summary>RPC sp_executesql: runs @stmt on the store with the parameters that follow @params.</summary>
        private static void Rpc(byte[] request, SysSystemStore store, Tokens reply)
        {
            int p = (int)BitConverter.ToUInt32(request, 0);
            int nameLength = BitConverter.ToUInt16(request, p);
            p += 2;
            string proc;
            if (nameLength == 0xFFFF)
            {
                proc = BitConverter.ToUInt16(request, p) == 10 ? "sp_executesql" : "#" + BitConverter.ToUInt16(request, p);
                p += 2;
            }
            else
            {
                proc = Encoding.Unicode.GetString(request, p, nameLength * 2);
                p += nameLength * 2;
            }
            if (!string.Equals(proc, "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                // Only sp_executesql is run; SQL Server would execute any named stored procedure.
                throw new NotSupportedException("procedure " + proc + " is not served");
            }
            p += 2; // option flags

            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
            while (p < request.Length && request[p] != 0xFF && request[p] != 0x80)
            {
                int chars = request[p++];
                string name = Encoding.Unicode.GetString(request, p, chars * 2);
                p += chars * 2 + 1; // name, status flags
                values.Add(new KeyValuePair<string, string>(name, ReadNVarChar(request, ref p)));
            }
            string statement = values[0].Value;
            values.RemoveRange(0, 2); // @stmt and @params; the types come with each value

            StatementResult result = store.Execute(statement, values);
            if (result.Columns != null)
            {
                reply.Byte(0x81);
                reply.UInt16(result.Columns.Length);
                foreach (string column in result.Columns)
                {
                    reply.UInt32(0);                   // user type
                    reply.UInt16(0x0001);              // nullable
                    // Every result column is described as nullable nvarchar(4000), whatever its
                    // stored type, so clients get every value as a string, whereas SQL Server
                    // reports each column's real type.
                    reply.NVarCharType();
                    reply.BVarChar(column);
                }
                foreach (string[] row in result.Rows)
                {
                    reply.Byte(0xD1);
                    foreach (string value in row)
                    {
                        if (value == null)
                        {
                            reply.UInt16(0xFFFF);
                        }
                        else
                        {
                            reply.UInt16(value.Length * 2);
                            reply.Bytes(Encoding.Unicode.GetBytes(value));
                        }
                    }
                }
            }
            reply.Done(0xFF, 0x0011, result.Columns != null ? 0xC1 : 0xC3, result.RowsAffected);
            reply.Byte(0x79);
            reply.UInt32(0);
            reply.Done(0xFE, 0, 0xE0, 0);
        }

        /// <summary>An nvarchar/nchar parameter value (plain or nvarchar(max)); null for NULL.</summary>
        private static string ReadNVarChar(byte[] b, ref int p)
        {
            byte type = b[p++];
            if (type != 0xE7 && type != 0xEF)
            {
                // Only nvarchar and nchar parameters are read; SQL Server accepts every parameter
                // type.
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2") + " is not served");
            }
            int maxLength = BitConverter.ToUInt16(b, p);
            p += 2 + 5; // max length, collation
            if (maxLength != 0xFFFF)
            {
                int length = BitConverter.ToUInt16(b, p);
                p += 2;
                if (length == 0xFFFF)
                {
                    return null;
                }
                p += length;
                return Encoding.Unicode.GetString(b, p - length, length);
            }
            ulong total = BitConverter.ToUInt64(b, p);
            p += 8;
            if (total == ulong.MaxValue)
            {
                return null;
            }
            MemoryStream text = new MemoryStream();
            int chunk;
            while ((chunk = (int)BitConverter.ToUInt32(b, p)) != 0)
            {
                text.Write(b, p + 4, chunk);
                p += 4 + chunk;
            }
            p += 4;
            return Encoding.Unicode.GetString(text.ToArray());
        }

        /// <summary>A reply's token stream (little-endian, as TDS writes its tokens).</summary>
        private sealed class Tokens
        {
            /// <summary>Latin1_General, code page 1252, case-insensitive (LCID 0x0409).</summary>
            public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
            private readonly MemoryStream _s = new MemoryStream();

            public void Byte(byte b) { _s.WriteByte(b); }
            public void Bytes(byte[] b) { _s.Write(b, 0, b.Length); }
            public void Bytes(byte[] b, int offset, int count) { _s.Write(b, offset, count); }
            public void UInt16(int v) { Bytes(BitConverter.GetBytes((ushort)v)); }
            public void UInt32(uint v) { Bytes(BitConverter.GetBytes(v)); }
            public void BigEndian16(int v) { Byte((byte)(v >> 8)); Byte((byte)v); }
            public byte[] ToArray() { return _s.ToArray(); }

            public void BVarChar(string s)
            {
                Byte((byte)s.Length);
                Bytes(Encoding.Unicode.GetBytes(s));
            }

            /// <summary>A token body preceded by its USHORT length.</summary>
            public void Block(Tokens body)
            {
                byte[] b = body.ToArray();
                UInt16(b.Length);
                Bytes(b);
            }

            /// <summary>TYPE_INFO of nvarchar(4000).</summary>
            public void NVarCharType()
            {
                Byte(0xE7);
                UInt16(8000);
                Bytes(Collation);
            }

            /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
            public void Done(byte token, int status, int command, long rows)
            {
                Byte(token);
                UInt16(status);
                UInt16(command);
                Bytes(BitConverter.GetBytes(rows));
            }

            /// <summary>ERROR token, severity 16.</summary>
            public void Error(string message)
            {
                Tokens e = new Tokens();
                e.UInt32(50000);
                e.Byte(1);
                e.Byte(16);
                e.UInt16(message.Length);
                e.Bytes(Encoding.Unicode.GetBytes(message));
                e.BVarChar("HqSqlServer");
                e.BVarChar("");
                e.UInt32(1);
                Byte(0xAA);
                Block(e);
            }
        }
    }
}
