// 替身：代替 SQL Server（此机器上没有）。只讲 System.Data.SqlClient 的 SqlConnection.Open 与
// SqlBulkCopy.WriteToServer 用到的那一部分 TDS 7.4：不加密，任何用户与密码都接受（不重建登录服务），
// 表取自建表脚本（NVARCHAR(n) 列，NULL 或 NOT NULL），每次批量装入的行以制表符分隔追加到
// 数据目录下的 <表名>.tsv。
// 用法：mono SqlServer.exe <端口> <建表脚本> <数据目录>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServer
{
    /// <summary>
    /// 表的一列
    /// </summary>
    class Column
    {
        public string Name;
        /// <summary>
        /// TDS的类型：表中的列都是NVARCHAR，查询结果里另有INT与VARBINARY
        /// </summary>
        public byte Type = TokenWriter.NVarChar;
        /// <summary>
        /// NVARCHAR(n)的n，VARBINARY(n)的n；INT不用
        /// </summary>
        public int Length;
        public bool Nullable;
    }

    /// <summary>
    /// 一个连接：按消息读入，逐条回答
    /// </summary>
    class Session
    {
        #region 常量
        const byte SqlBatch = 0x01, Attention = 0x06, BulkLoad = 0x07, Login7 = 0x10, PreLogin = 0x12, Reply = 0x04;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        const int PacketSize = 4096;
        const string CollationName = "Chinese_PRC_CI_AS";
        #endregion

        static readonly object fileLock = new object();
        readonly Stream stream;
        readonly Dictionary<string, List<Column>> tables;
        readonly string dataFolder;
        /// <summary>
        /// insert bulk 所指的表，等待随后的 BULK LOAD 消息
        /// </summary>
        string bulkTable;

        public Session(Stream stream, Dictionary<string, List<Column>> tables, string dataFolder)
        {
            this.stream = stream;
            this.tables = tables;
            this.dataFolder = dataFolder;
        }

        #region 收发
        /// <summary>
        /// 逐条消息回答，直到对方断开
        /// </summary>
        public void Run()
        {
            byte type;
            byte[] message;
            while ((message = ReadMessage(out type)) != null)
            {
                byte[] reply = Answer(type, message);
                if (reply != null)
                    Send(reply);
            }
        }

        /// <summary>
        /// 读一条消息：若干个包，直到状态中的消息结束位；断开时为null
        /// </summary>
        byte[] ReadMessage(out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFully(header))
                    return null;
                byte[] payload = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(payload))
                    return null;
                type = header[0];
                if (type == Attention)
                    return payload;
                message.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0)
                {
                    // 0x02：客户端要求忽略这条消息
                    if ((header[1] & 0x02) != 0)
                        type = 0;
                    return message.ToArray();
                }
            }
        }

        bool ReadFully(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        /// <summary>
        /// 以表格结果包发出，每包至多PacketSize字节
        /// </summary>
        void Send(byte[] reply)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(PacketSize - 8, reply.Length - offset);
                bool last = offset + length == reply.Length;
                int total = length + 8;
                byte[] header = { Reply, (byte)(last ? 0x01 : 0x00), (byte)(total >> 8), (byte)total, 0, 0, packetId++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(reply, offset, length);
                offset += length;
            } while (offset < reply.Length);
            stream.Flush();
        }
        #endregion

        #region 回答
        byte[] Answer(byte type, byte[] message)
        {
            TokenWriter w = new TokenWriter();
            switch (type)
            {
                case 0:
                    return null;
                case PreLogin:
                    return PreLoginReply();
                case Login7:
                    string database = Encoding.Unicode.GetString(message, BitConverter.ToUInt16(message, 68), BitConverter.ToUInt16(message, 70) * 2);
                    // SQL Server switches to the login's default database when none is named; this
                    // stub always reports master in that case.
                    w.EnvChangeDatabase(database.Length == 0 ? "master" : database);
                    w.LoginAck();
                    w.Done(0, 0, 0);
                    break;
                case SqlBatch:
                    Batch(w, Encoding.Unicode.GetString(message, BitConverter.ToInt32(message, 0), message.Length - BitConverter.ToInt32(message, 0)));
                    break;
                case BulkLoad:
                    Load(w, message);
                    break;
                case Attention:
                    w.Done(DoneAttention, 0, 0);
                    break;
                default:
                    NotDone(w, "TDS message type 0x" + type.ToString("X2"));
                    break;
            }
            return w.ToArray();
        }

        /// <summary>
        /// 预登录：版本11.0.2100，加密NOT_SUP，实例OK，不用MARS
        /// </summary>
        static byte[] PreLoginReply()
        {
            return new byte[]
            {
                0x00, 0, 21, 0, 6,      // VERSION
                0x01, 0, 27, 0, 1,      // ENCRYPTION
                0x02, 0, 28, 0, 1,      // INSTOPT
                0x04, 0, 29, 0, 1,      // MARS
                0xFF,
                11, 0, 0x08, 0x34, 0, 0,
                0x02,                   // ENCRYPT_NOT_SUP
                0x00,
                0x00
            };
        }

        /// <summary>
        /// SQL批：SqlBulkCopy的首个查询与insert bulk，其余不做
        /// </summary>
        void Batch(TokenWriter w, string sql)
        {
            Match initial = Regex.Match(sql, @"^select @@trancount; SET FMTONLY ON select \* from (.+?) SET FMTONLY OFF exec ", RegexOptions.IgnoreCase);
            Match insert = Regex.Match(sql, @"^insert bulk (\S+?) ?\(", RegexOptions.IgnoreCase);
            // SQL Server runs any batch; here every other statement, such as a plain INSERT or a
            // SELECT of the loaded rows, gets error 50000 and changes nothing.
            if (!initial.Success && !insert.Success)
            {
                NotDone(w, sql);
                return;
            }
            // Only the last dot-separated part is kept, so dbo.T and other.T reach the same table;
            // SQL Server resolves the database and schema as well.
            string name = TableName(initial.Success ? initial.Groups[1].Value : insert.Groups[1].Value);
            if (!tables.ContainsKey(name))
            {
                w.Error(208, "Invalid object name '" + name + "'.");
                w.Done(DoneError, 0, 0);
                return;
            }
            List<Column> columns = tables[name];
            if (insert.Success)
            {
                bulkTable = name;
                w.Done(0, 0, 0);
                return;
            }
            // select @@trancount
            w.ColumnsMetadata(new Column { Name = "", Type = TokenWriter.Int4 });
            // SQL Server returns the current transaction count; this stub always returns 0, even
            // when SqlBulkCopy runs inside a transaction.
            w.Row(0);
            w.Done(DoneMore | DoneCount, 0xC1, 1);
            // SET FMTONLY ON select * from <表>：只有列的元数据
            w.ColumnsMetadata(columns.ToArray());
            w.Done(DoneMore | DoneCount, 0xC1, 0);
            // sp_tablecollations_100：每列一行
            w.ColumnsMetadata(new Column { Name = "colid", Type = TokenWriter.Int4 }, new Column { Name = "name", Length = 128 },
                new Column { Name = "tds_collation", Type = TokenWriter.BigVarBinary, Length = 5, Nullable = true },
                new Column { Name = "collation_name", Length = 128, Nullable = true });
            // Every column reports Chinese_PRC_CI_AS regardless of the script, where SQL Server
            // gives each column's own collation.
            for (int i = 0; i < columns.Count; i++)
                w.Row(i + 1, columns[i].Name, TokenWriter.Collation, CollationName);
            w.Done(DoneCount, 0xC1, columns.Count);
        }

        /// <summary>
        /// BULK LOAD：COLMETADATA、ROW……、DONE。有一个值过长或不该为空时整批不留
        /// </summary>
        void Load(TokenWriter w, byte[] message)
        {
            if (bulkTable == null || message[0] != 0x81)
            {
                NotDone(w, "BULK LOAD without insert bulk");
                return;
            }
            List<Column> table = tables[bulkTable];
            int pos = 1;
            int count = BitConverter.ToUInt16(message, pos);
            pos += 2;
            List<Column> columns = new List<Column>();
            for (int i = 0; i < count; i++)
            {
                pos += 6;   // UserType, Flags
                // SQL Server bulk-loads any column type; this stub answers any non-NVARCHAR column
                // with error 50000 and keeps none of the batch.
                if (message[pos] != TokenWriter.NVarChar)
                {
                    NotDone(w, "column type 0x" + message[pos].ToString("X2"));
                    return;
                }
                pos += 1 + 2 + 5;   // 类型、最大长度、排序规则
                string name = Encoding.Unicode.GetString(message, pos + 1, message[pos] * 2);
                pos += 1 + message[pos] * 2;
                columns.Add(table.First(c => c.Name == name));
            }
            StringBuilder lines = new StringBuilder();
            int rows = 0;
            for (; message[pos] == 0xD1; rows++)
            {
                pos++;
                for (int i = 0; i < count; i++)
                {
                    int length = BitConverter.ToUInt16(message, pos);
                    pos += 2;
                    string value = length == 0xFFFF ? null : Encoding.Unicode.GetString(message, pos, length);
                    if (value != null)
                        pos += length;
                    if (value == null ? !columns[i].Nullable : value.Length > columns[i].Length)
                    {
                        w.Error(4815, "Received an invalid column length from the bcp client for colid " + (i + 1) + ".");
                        w.Done(DoneError, 0, 0);
                        return;
                    }
                    lines.Append(i == 0 ? "" : "\t").Append(value);
                }
                lines.Append('\n');
            }
            lock (fileLock)
            {
                File.AppendAllText(Path.Combine(dataFolder, bulkTable + ".tsv"), lines.ToString());
            }
            w.Done(DoneCount, 0, rows);
        }

        static void NotDone(TokenWriter w, string what)
        {
            w.Error(50000, "The SQL Server stand-in does not do this: " + (what.Length > 100 ? what.Substring(0, 100) : what));
            w.Done(DoneError, 0, 0);
        }

        /// <summary>
        /// [dbo].[表] 或 表 取出表名
        /// </summary>
        static string TableName(string multipart)
        {
            return multipart.Split('.').Last().Trim('[', ']', '"');
        }
        #endregion
    }

    /// <summary>
    /// 按TDS 7.4写出结果令牌（小端）
    /// </summary>
    class TokenWriter
    {
        public const byte Int4 = 0x38, NVarChar = 0xE7, BigVarBinary = 0xA5;
        /// <summary>
        /// Chinese_PRC_CI_AS：LCID 0x0804，忽略大小写、假名与全半角
        /// </summary>
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        readonly MemoryStream buffer = new MemoryStream();
        readonly BinaryWriter w;

        public TokenWriter()
        {
            w = new BinaryWriter(buffer);
        }

        public byte[] ToArray()
        {
            return buffer.ToArray();
        }

        void BVarChar(BinaryWriter to, string s)
        {
            to.Write((byte)s.Length);
            to.Write(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>
        /// 带两字节长度的令牌
        /// </summary>
        void Token(byte token, Action<BinaryWriter> body)
        {
            MemoryStream data = new MemoryStream();
            body(new BinaryWriter(data));
            w.Write(token);
            w.Write((ushort)data.Length);
            w.Write(data.ToArray());
        }

        public void EnvChangeDatabase(string database)
        {
            Token(0xE3, b => { b.Write((byte)1); BVarChar(b, database); BVarChar(b, ""); });
        }

        public void LoginAck()
        {
            Token(0xAD, b =>
            {
                b.Write((byte)1);
                b.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarChar(b, "SqlServer stand-in");
                b.Write(new byte[] { 11, 0, 0x08, 0x34 });
            });
        }

        public void Error(int number, string message)
        {
            Token(0xAA, b =>
            {
                b.Write(number);
                b.Write((byte)1);       // state
                b.Write((byte)16);      // class
                b.Write((ushort)message.Length);
                b.Write(Encoding.Unicode.GetBytes(message));
                BVarChar(b, "SqlServer");
                BVarChar(b, "");
                b.Write(1);             // line
            });
        }

        public void Done(ushort status, ushort command, long rows)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write(command);
            w.Write(rows);
        }

        /// <summary>
        /// COLMETADATA：各列的类型、长度、可否为空与列名
        /// </summary>
        public void ColumnsMetadata(params Column[] columns)
        {
            w.Write((byte)0x81);
            w.Write((ushort)columns.Length);
            foreach (Column column in columns)
            {
                w.Write(0u);
                w.Write((ushort)(0x04 | (column.Nullable ? 0x01 : 0x00)));    // 可读写，可否为空
                w.Write(column.Type);
                if (column.Type == NVarChar)
                {
                    w.Write((ushort)(column.Length * 2));
                    w.Write(Collation);
                }
                else if (column.Type != Int4)
                    w.Write((ushort)column.Length);
                BVarChar(w, column.Name);
            }
        }

        /// <summary>
        /// ROW：int为INT，string为NVARCHAR，byte[]为VARBINARY
        /// </summary>
        public void Row(params object[] values)
        {
            w.Write((byte)0xD1);
            foreach (object value in values)
            {
                if (value is int)
                {
                    w.Write((int)value);
                    continue;
                }
                byte[] data = value as byte[] ?? Encoding.Unicode.GetBytes((string)value);
                w.Write((ushort)data.Length);
                w.Write(data);
            }
        }
    }

    static class Program
    {
        /// <summary>
        /// 从建表脚本读出各表的NVARCHAR列
        /// </summary>
        static Dictionary<string, List<Column>> ReadSchema(string sql)
        {
            Dictionary<string, List<Column>> tables = new Dictionary<string, List<Column>>(StringComparer.OrdinalIgnoreCase);
            foreach (Match table in Regex.Matches(sql, @"CREATE\s+TABLE\s+(\S+?)\s*\((.*?)\)\s*(;|$|(?=CREATE))", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                // Only columns declared as NVARCHAR with a numeric length are read; columns of
                // other types, and NVARCHAR(MAX), are left out, while SQL Server creates all of
                // them.
                tables[table.Groups[1].Value.Split('.').Last().Trim('[', ']')] = Regex.Matches(table.Groups[2].Value,
                    @"\[?(\w+)\]?\s+NVARCHAR\s*\(\s*(\d+)\s*\)(\s+NOT\s+NULL)?", RegexOptions.IgnoreCase).Cast<Match>()
                    .Select(c => new Column { Name = c.Groups[1].Value, Length = int.Parse(c.Groups[2].Value), Nullable = !c.Groups[3].Success }).ToList();
            }
            return tables;
        }

        static void Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("用法：mono SqlServer.exe <端口> <建表脚本> <数据目录>");
                Environment.Exit(2);
            }
            Dictionary<string, List<Column>> tables = ReadSchema(File.ReadAllText(args[1]));
            Directory.CreateDirectory(args[2]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + args[0] + ", tables: " + string.Join(", ", tables.Keys) + ", data: " + args[2]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() =>
                {
                    try
                    {
                        using (client)
                            new Session(client.GetStream(), tables, args[2]).Run();
                    }
                    catch (IOException)
                    {
                    }
                }) { IsBackground = true }.Start();
            }
        }
    }
}
