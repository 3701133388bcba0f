using System;
using System.Collections.Generic;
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
}
