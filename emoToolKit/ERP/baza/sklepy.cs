using System;
using System.Linq;
using bralaVik.model;

namespace emoToolKit.ERP.baza
{
    /// <summary>Ustawienia sklepów (tabela sklepy bazy programu): nazwy, domyślne ustawienie, dodawanie.</summary>
    public static class sklepy
    {
        /// <summary>Nazwa ustawienia sklepu o id; pusty tekst, gdy go nie ma.</summary>
        public static string GetName(int id, string connStr)
        {
            using (var db = new modelRegistry(connStr))
                return db.sklepies.Where(s => s.s_Id == id).Select(s => s.s_Nazwa).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>Id ustawienia sklepu o nazwie; 0, gdy go nie ma.</summary>
        public static int GetId(string nazwa, string connStr)
        {
            using (var db = new modelRegistry(connStr))
                return db.sklepies.Where(s => s.s_Nazwa == nazwa).Select(s => s.s_Id).FirstOrDefault();
        }

        /// <summary>Id ustawienia oznaczonego jako domyślne; 0, gdy żadne nie jest. Błąd odczytu trafia do evLog i daje 0.</summary>
        public static int GetDefault(string connStr, bralaVik.Helpers.EventLogHelper evLog = null)
        {
            try
            {
                using (var db = new modelRegistry(connStr))
                    return db.sklepies.Where(s => s.s_Default == true).OrderBy(s => s.s_Id).Select(s => s.s_Id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                if (evLog == null)
                    throw;
                evLog.WriteEntry("Błąd odczytu domyślnego ustawienia sklepu: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                return 0;
            }
        }

        /// <summary>Id pierwszego (najniższego) ustawienia sklepu; 0, gdy nie ma żadnego.</summary>
        public static int GetFirst(string connStr)
        {
            using (var db = new modelRegistry(connStr))
                return db.sklepies.OrderBy(s => s.s_Id).Select(s => s.s_Id).FirstOrDefault();
        }

        /// <summary>
        /// Zapisuje adres webserwisu ustawienia id; gdy ustawienia o tym id nie ma (np. id 0 przy
        /// pierwszym uruchomieniu), dodaje nowe, domyślne, jeśli to pierwsze ustawienie w bazie.
        /// </summary>
        public static void DodajSerwis(int id, string serwis, string connStr)
        {
            using (var db = new modelRegistry(connStr))
            {
                var sklep = db.sklepies.FirstOrDefault(s => s.s_Id == id);
                if (sklep == null)
                {
                    bool pierwszy = !db.sklepies.Any();
                    db.sklepies.Add(new bralaVik.model.sklepy
                    {
                        s_Nazwa = "Sklep",
                        s_Webserwis = serwis ?? string.Empty,
                        s_Default = pierwszy
                    });
                }
                else
                {
                    sklep.s_Webserwis = serwis ?? string.Empty;
                }
                db.SaveChanges();
            }
        }
    }
}
