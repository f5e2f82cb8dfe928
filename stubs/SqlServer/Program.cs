// Stand-in for SQL Server: a TDS 7.4 listener on 127.0.0.1 that runs every statement on PostgreSQL through Npgsql;
// result columns named in the column_name table (db/schema.sql) go out under their full names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

class Program
{
	static void Main(string[] args)
	{
		int port = 14330;
		string pg = "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Database=butsaalt";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--port")
				port = int.Parse(args[i + 1]);
			else if (args[i] == "--pg")
				pg = args[i + 1];
		}
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("listening on 127.0.0.1:" + port);
		while (true)
		{
			var client = listener.AcceptTcpClient();
			new Thread(() => new Session(client, pg).Run()) { IsBackground = true }.Start();
		}
	}
}

class Session
{
	static readonly DateTime Base = new DateTime(1900, 1, 1);
	static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
	TcpClient client;
	NetworkStream net;
	NpgsqlConnection db;
	MemoryStream buf = new MemoryStream();
	BinaryWriter w;
	int packetSize = 4096;
	long tran;
	Dictionary<string, string> fullNames = new Dictionary<string, string>();

	public Session(TcpClient c, string cs)
	{
		client = c;
		net = c.GetStream();
		db = new NpgsqlConnection(cs + ";Pooling=false");
		w = new BinaryWriter(buf);
	}

	public void Run()
	{
		try
		{
			for (byte[] msg; (msg = Read(out int type)) != null; Flush())
			{
				if (type == 0x12)
					PreLogin();
				else if (type == 0x10)
					Login(msg);
				else if (type == 0x01)
					Execute(Encoding.Unicode.GetString(msg, BitConverter.ToInt32(msg, 0), msg.Length - BitConverter.ToInt32(msg, 0)), new List<string>(), new List<(NpgsqlDbType, object)>(), false);
				else if (type == 0x03)
					Rpc(msg);
				else if (type == 0x0E)
					Transaction(msg);
			}
		}
		catch (Exception e)
		{
			if (!(e is IOException))
				Console.WriteLine(e);
		}
		finally
		{
			db.Dispose();
			client.Close();
		}
	}

	byte[] Read(out int type)
	{
		var ms = new MemoryStream();
		var h = new byte[8];
		type = 0;
		while (true)
		{
			if (!ReadFull(h))
				return null;
			var b = new byte[(h[2] << 8 | h[3]) - 8];
			if (!ReadFull(b))
				return null;
			ms.Write(b);
			type = h[0];
			if ((h[1] & 1) != 0)
				return ms.ToArray();
		}
	}

	bool ReadFull(byte[] b)
	{
		for (int o = 0, r; o < b.Length; o += r)
			if ((r = net.Read(b, o, b.Length - o)) <= 0)
				return false;
		return true;
	}

	void Flush()
	{
		var data = buf.ToArray();
		buf.SetLength(0);
		int o = 0;
		byte id = 1;
		do
		{
			int n = Math.Min(packetSize - 8, data.Length - o);
			net.Write(new byte[] { 4, (byte)(o + n == data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
			net.Write(data, o, n);
			o += n;
		} while (o < data.Length);
	}

	static byte[] BV(string s) => [(byte)s.Length, .. Encoding.Unicode.GetBytes(s)];

	void Tok(byte t, byte[] b)
	{
		w.Write(t);
		w.Write((ushort)b.Length);
		w.Write(b);
	}

	void Env(byte type, byte[] nv, byte[] ov) => Tok(0xE3, [type, .. nv, .. ov]);

	void Done(byte tok, int status, long count)
	{
		w.Write(tok);
		w.Write((ushort)status);
		w.Write((ushort)0);
		w.Write(count);
	}

	/// <summary>
	/// Every error goes out under the same fixed number, while SQL Server sends the number of the
	/// error that actually occurred.
	/// </summary>
	void Error(Exception e)
	{
		string m = e is PostgresException p ? p.MessageText : e.Message;
		Console.WriteLine("error: " + m);
		var b = Encoding.Unicode.GetBytes(m);
		Tok(0xAA, [.. BitConverter.GetBytes(50000), 1, 16, .. BitConverter.GetBytes((ushort)m.Length), .. b, .. BV("sqlserver-stub"), 0, 0, 0, 0, 0]);
	}

	/// <summary>
	/// The client's pre-login packet is never read and the same fixed answer always goes back,
	/// whereas SQL Server answers according to the options the client sends.
	/// </summary>
	void PreLogin()
	{
		byte[][] opts = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
		int off = opts.Length * 5 + 1;
		for (int i = 0; i < opts.Length; off += opts[i++].Length)
			w.Write(new byte[] { (byte)i, (byte)(off >> 8), (byte)off, 0, (byte)opts[i].Length });
		w.Write((byte)0xFF);
		foreach (var o in opts)
			w.Write(o);
	}

	/// <summary>
	/// Only the packet size and the catalog are taken from the login record; the user name and
	/// password are never checked, unlike SQL Server, which refuses logins it cannot authenticate.
	/// </summary>
	void Login(byte[] msg)
	{
		packetSize = BitConverter.ToInt32(msg, 8);
		string catalog = Encoding.Unicode.GetString(msg, BitConverter.ToUInt16(msg, 68), 2 * BitConverter.ToUInt16(msg, 70));
		if (catalog != "")
			db.ConnectionString = new NpgsqlConnectionStringBuilder(db.ConnectionString) { Database = catalog }.ToString();
		db.Open();
		var off = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
		new NpgsqlCommand("SET DateStyle='ISO, MDY'; SET TIME ZONE INTERVAL '" + (off < TimeSpan.Zero ? "-" : "+") + off.ToString(@"hh\:mm") + "' HOUR TO MINUTE", db).ExecuteNonQuery();
		using (var rd = new NpgsqlCommand("SELECT name, full_name FROM column_name", db).ExecuteReader())
			while (rd.Read())
				fullNames[rd.GetString(0)] = rd.GetString(1);
		Env(1, BV(db.Database), BV("master"));
		Env(7, [5, .. Collation], [0]);
		Env(4, BV(packetSize.ToString()), BV("4096"));
		Tok(0xAD, [1, 0x74, 0, 0, 4, .. BV("Microsoft SQL Server"), 15, 0, 0x07, 0xD0]);
		Done(0xFD, 0, 0);
	}

	void Transaction(byte[] msg)
	{
		int req = BitConverter.ToUInt16(msg, BitConverter.ToInt32(msg, 0));
		byte[] desc = [8, .. BitConverter.GetBytes(req == 5 ? ++tran : tran)];
		try
		{
			new NpgsqlCommand(req == 5 ? "BEGIN" : req == 7 ? "COMMIT" : "ROLLBACK", db).ExecuteNonQuery();
			if (req == 5)
				Env(8, desc, [0]);
			else
				Env((byte)(req == 7 ? 9 : 10), [0], desc);
			Done(0xFD, 0, 0);
		}
		catch (Exception e)
		{
			Error(e);
			Done(0xFD, 2, 0);
		}
	}

	void Rpc(byte[] msg)
	{
		var r = new BinaryReader(new MemoryStream(msg));
		var names = new List<string>();
		var vals = new List<(NpgsqlDbType, object)>();
		string proc = null;
		try
		{
			r.ReadBytes(r.ReadInt32() - 4);
			int n = r.ReadUInt16();
			if (n == 0xFFFF)
				r.ReadUInt16();
			else
				proc = Encoding.Unicode.GetString(r.ReadBytes(n * 2));
			r.ReadUInt16();
			while (r.BaseStream.Position < r.BaseStream.Length)
			{
				names.Add(Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)));
				r.ReadByte();
				vals.Add(Value(r));
			}
		}
		catch (Exception e)
		{
			Error(e);
			Done(0xFE, 2, 0);
			return;
		}
		string sql = proc == null ? (string)vals[0].Item2 : Rewriter.Call(proc, names);
		if (proc == null)
		{
			int k = Math.Min(2, vals.Count);
			names.RemoveRange(0, k);
			vals.RemoveRange(0, k);
		}
		Execute(sql, names, vals, true);
	}

	/// <summary>
	/// Only four parameter type codes are read and any other throws NotSupportedException, while
	/// SQL Server accepts many more parameter types.
	/// </summary>
	static (NpgsqlDbType, object) Value(BinaryReader r)
	{
		byte t = r.ReadByte();
		int len;
		switch (t)
		{
			case 0x26:
				r.ReadByte();
				return (NpgsqlDbType.Integer, r.ReadByte() == 0 ? DBNull.Value : r.ReadInt32());
			case 0x6F:
				r.ReadByte();
				return (NpgsqlDbType.Timestamp, r.ReadByte() == 0 ? DBNull.Value : Base.AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() / 0.3)));
			case 0x6C:
				r.ReadBytes(2);
				int scale = r.ReadByte();
				if ((len = r.ReadByte()) == 0)
					return (NpgsqlDbType.Numeric, DBNull.Value);
				bool neg = r.ReadByte() == 0;
				var m = new byte[16];
				r.ReadBytes(len - 1).CopyTo(m, 0);
				return (NpgsqlDbType.Numeric, new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), neg, (byte)scale));
			case 0xE7:
				r.ReadBytes(7);
				return (NpgsqlDbType.Text, (len = r.ReadUInt16()) == 0xFFFF ? DBNull.Value : Encoding.Unicode.GetString(r.ReadBytes(len)));
		}
		throw new NotSupportedException("TDS type 0x" + t.ToString("X2"));
	}

	void Execute(string sql, List<string> names, List<(NpgsqlDbType, object)> vals, bool rpc)
	{
		byte done = (byte)(rpc ? 0xFF : 0xFD);
		int status = 0;
		try
		{
			foreach (var st in Rewriter.Rewrite(sql, names))
			{
				using var cmd = new NpgsqlCommand(st.Sql, db);
				foreach (int i in st.Params)
					cmd.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = vals[i].Item1, Value = vals[i].Item2 });
				using var rd = cmd.ExecuteReader();
				bool sent = false;
				do
					sent |= Result(rd, done);
				while (rd.NextResult());
				if (!sent)
					Done(done, rd.RecordsAffected >= 0 ? 0x11 : 1, Math.Max(rd.RecordsAffected, 0));
			}
		}
		catch (Exception e)
		{
			Error(e);
			status = 2;
		}
		if (rpc)
		{
			w.Write((byte)0x79);
			w.Write(0);
		}
		Done((byte)(rpc ? 0xFE : 0xFD), status, 0);
	}

	bool Result(NpgsqlDataReader rd, byte done)
	{
		int n = rd.FieldCount;
		if (n == 0 || n == 1 && rd.GetDataTypeName(0) == "void")
		{
			while (rd.Read())
			{
			}
			return false;
		}
		var rows = new List<object[]>();
		while (rd.Read())
		{
			var a = new object[n];
			rd.GetValues(a);
			rows.Add(a);
		}
		var kind = new char[n];
		var size = new int[n];
		w.Write((byte)0x81);
		w.Write((ushort)n);
		for (int i = 0; i < n; i++)
		{
			var ft = rd.GetFieldType(i);
			w.Write(0);
			w.Write((ushort)1);
			size[i] = ft == typeof(short) ? 2 : ft == typeof(int) ? 4 : ft == typeof(long) ? 8 : 0;
			kind[i] = 's';
			if (size[i] > 0)
			{
				kind[i] = 'i';
				w.Write(new byte[] { 0x26, (byte)size[i] });
			}
			else if (ft == typeof(decimal))
			{
				// The scale comes from the largest scale among the returned values, capped at 18,
				// whereas SQL Server reports the scale declared for the column.
				kind[i] = 'n';
				foreach (var a in rows)
					if (a[i] is decimal d)
						size[i] = Math.Max(size[i], Math.Min(18, (int)d.Scale));
				w.Write(new byte[] { 0x6C, 17, 38, (byte)size[i] });
			}
			else if (ft == typeof(DateTime))
			{
				kind[i] = 'd';
				w.Write(new byte[] { 0x6F, 8 });
			}
			else
			{
				// Every other field type, bool included, goes out as a Unicode string, whereas SQL
				// Server sends such values in their own types.
				w.Write(new byte[] { 0xE7, 0x40, 0x1F });
				w.Write(Collation);
			}
			w.Write(BV(fullNames.TryGetValue(rd.GetName(i), out var full) ? full : rd.GetName(i)));
		}
		foreach (var a in rows)
		{
			w.Write((byte)0xD1);
			for (int i = 0; i < n; i++)
				Write(kind[i], size[i], a[i]);
		}
		Done(done, 0x11, rows.Count);
		return true;
	}

	void Write(char kind, int size, object v)
	{
		if (v is DBNull)
		{
			if (kind == 's')
				w.Write((ushort)0xFFFF);
			else
				w.Write((byte)0);
			return;
		}
		switch (kind)
		{
			case 'i':
				w.Write((byte)size);
				w.Write(BitConverter.GetBytes(Convert.ToInt64(v)), 0, size);
				break;
			case 'n':
				var d = Math.Round((decimal)v, size);
				var m = new byte[16];
				BigInteger.Parse(Math.Abs(d).ToString("F" + size, CultureInfo.InvariantCulture).Replace(".", "")).TryWriteBytes(m, out _, true);
				w.Write(new byte[] { 17, (byte)(d < 0 ? 0 : 1) });
				w.Write(m);
				break;
			case 'd':
				var t = (DateTime)v;
				int days = (t.Date - Base).Days;
				long ticks = (long)Math.Round(Math.Round(t.TimeOfDay.TotalMilliseconds) * 0.3);
				if (ticks >= 25920000)
				{
					days++;
					ticks = 0;
				}
				w.Write((byte)8);
				w.Write(days);
				w.Write((uint)ticks);
				break;
			default:
				var b = Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, CultureInfo.InvariantCulture));
				w.Write((ushort)b.Length);
				w.Write(b);
				break;
		}
	}
}
