using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;

namespace Tests
{
    /// <summary>What the tests share: private members by reflection, settings without a database, dialogs closed by a timer.</summary>
    internal static class TestHelpers
    {
        private const BindingFlags Wszystkie = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>The field of o (of typ when given: null o and typ for a static field).</summary>
        public static T Pole<T>(object o, string nazwa, Type typ = null) => (T)(typ ?? o.GetType()).GetField(nazwa, Wszystkie).GetValue(o);

        public static void Ustaw(object o, string nazwa, object wartosc) => o.GetType().GetField(nazwa, Wszystkie).SetValue(o, wartosc);

        /// <summary>Calls the method of that name whose parameters take args; what it throws is thrown as it is.</summary>
        public static object Wywolaj(object o, string metoda, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(Wszystkie).First(x => x.Name == metoda && x.GetParameters().Length == args.Length
                && x.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(t => t));
            try
            {
                return m.Invoke(o, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Settings without their constructor, which reads the database: no stored values.</summary>
        public static T Ustawienia<T>() => (T)FormatterServices.GetUninitializedObject(typeof(T));

        /// <summary>Settings as the main window passes them, here without a database: settings id 0, which Save never writes.</summary>
        public static T BezBazy<T>()
        {
            T o = Ustawienia<T>();
            Ustaw(o, "IdUstawienia", (int?)0);
            return o;
        }

        /// <summary>Runs action while a timer closes each visible window zamknij picks (given those closed so far);
        /// returns opis of each one closed.</summary>
        public static List<string> ZamykajacOkna(Action action, Func<Form, List<string>, bool> zamknij, Func<Form, string> opis)
        {
            var zamkniete = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Visible && zamknij(f, zamkniete))
                    {
                        zamkniete.Add(opis(f));
                        f.Close();
                    }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return zamkniete;
        }

        /// <summary>The program's database for a test: a local port that hangs up at once, set as the server of the connection
        /// (DbConfigParameters.cmdServer). The test stops it and clears cmdServer when done.</summary>
        public static TcpListener BazaKtoraSieRozlacza()
        {
            var serwer = new TcpListener(IPAddress.Loopback, 0);
            serwer.Start();
            new Thread(() => { try { while (true) serwer.AcceptTcpClient().Close(); } catch (Exception) { } }) { IsBackground = true }.Start();
            subiekt2sklep.DbConfigParameters.cmdServer = "127.0.0.1," + ((IPEndPoint)serwer.LocalEndpoint).Port;
            return serwer;
        }

        public static int WolnyPort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    /// <summary>A web service on 127.0.0.1 (the shop, the ERP's web API): answers each request by odpowiedz(path, body)
    /// (a null body: none) and keeps "path body" of each, before answering it.</summary>
    internal sealed class Serwer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public List<string> Zapytania { get; } = new List<string>();
        public string Adres { get; } = "http://127.0.0.1:" + TestHelpers.WolnyPort() + "/";
        public string Api => Adres.TrimEnd('/');
        /// <summary>Shop settings with this service's address.</summary>
        public Webserwis Sklep { get; } = TestHelpers.Ustawienia<Webserwis>();

        public Serwer(Func<string, string, (int Kod, string Tresc)> odpowiedz)
        {
            Sklep.Serwis = Adres;
            listener.Prefixes.Add(Adres);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        string sciezka = ctx.Request.Url.AbsolutePath, tresc = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        lock (Zapytania)
                            Zapytania.Add(sciezka + " " + tresc);
                        var odp = odpowiedz(sciezka, tresc);
                        ctx.Response.StatusCode = odp.Kod;
                        if (odp.Tresc != null)
                        {
                            byte[] b = Encoding.UTF8.GetBytes(odp.Tresc);
                            ctx.Response.OutputStream.Write(b, 0, b.Length);
                        }
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public List<string> Do(string sciezka) => Zapytania.Where(z => z.StartsWith(sciezka + " ")).ToList();
        public void Dispose() => listener.Close();
    }

    /// <summary>The rows of a table as a query's reader: a column is found by name as SqlDataReader finds it
    /// (exact, then ignoring case), a missing one gives IndexOutOfRangeException.</summary>
    internal sealed class Czytnik : DbDataReader
    {
        private readonly DataTable t;
        private readonly DataTableReader r;
        public Czytnik(DataTable t) { this.t = t; r = t.CreateDataReader(); }
        public override int GetOrdinal(string name) => t.Columns[name]?.Ordinal ?? throw new IndexOutOfRangeException(name);
        public override object this[int i] => r[i];
        public override object this[string name] => r[GetOrdinal(name)];
        public override int Depth => r.Depth;
        public override int FieldCount => r.FieldCount;
        public override bool HasRows => r.HasRows;
        public override bool IsClosed => r.IsClosed;
        public override int RecordsAffected => r.RecordsAffected;
        public override void Close() => r.Close();
        public override DataTable GetSchemaTable() => r.GetSchemaTable();
        public override bool NextResult() => r.NextResult();
        public override bool Read() => r.Read();
        public override bool GetBoolean(int i) => r.GetBoolean(i);
        public override byte GetByte(int i) => r.GetByte(i);
        public override long GetBytes(int i, long o, byte[] b, int bo, int n) => r.GetBytes(i, o, b, bo, n);
        public override char GetChar(int i) => r.GetChar(i);
        public override long GetChars(int i, long o, char[] b, int bo, int n) => r.GetChars(i, o, b, bo, n);
        public override string GetDataTypeName(int i) => r.GetDataTypeName(i);
        public override DateTime GetDateTime(int i) => r.GetDateTime(i);
        public override decimal GetDecimal(int i) => r.GetDecimal(i);
        public override double GetDouble(int i) => r.GetDouble(i);
        public override IEnumerator GetEnumerator() => r.GetEnumerator();
        public override Type GetFieldType(int i) => r.GetFieldType(i);
        public override float GetFloat(int i) => r.GetFloat(i);
        public override Guid GetGuid(int i) => r.GetGuid(i);
        public override short GetInt16(int i) => r.GetInt16(i);
        public override int GetInt32(int i) => r.GetInt32(i);
        public override long GetInt64(int i) => r.GetInt64(i);
        public override string GetName(int i) => r.GetName(i);
        public override string GetString(int i) => r.GetString(i);
        public override object GetValue(int i) => r.GetValue(i);
        public override int GetValues(object[] v) => r.GetValues(v);
        public override bool IsDBNull(int i) => r.IsDBNull(i);
    }
}
