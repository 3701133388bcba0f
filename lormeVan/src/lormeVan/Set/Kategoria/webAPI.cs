/*
 * Forwards category operations to a remote web API. Each public method of WebAPI copies its input
 * into a Category DataDto that carries the session id from Conn, then POSTs it as JSON to a fixed
 * path under UrlAPI. It reads one field of the ResponseDto: Id or Result on status 200, while any
 * other status or any exception sets ErrMsg and returns -1 or false. Callers must set UrlAPI and
 * Conn before calling. ErrMsg is only written on failure, so after a later success it can still
 * hold an old message.
 */
using System;
using emo.SharedCode.webAPI;

namespace lormeVan.Set.Kategoria
{
    /// <summary>
    /// Each method builds its own WebClient, so nothing carries over between calls except these
    /// properties.
    /// </summary>
    class WebAPI : iKategoria
    {
        /// <summary>
        /// Every method casts this with (string), so it must hold a string or null; any other type
        /// throws InvalidCastException, which the method's catch turns into a failure return.
        /// </summary>
        public object UrlAPI { get; set; }
        /// <summary>
        /// Holds either the status code and response body of a non-200 reply, or "Błąd:" plus an
        /// exception message; it is never cleared.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Sent as SessionId in every request and cast to string the same way as UrlAPI.
        /// </summary>
        public object Conn { get; set; }
        /// <summary>
        /// No method in this class reads this property.
        /// </summary>
        public object Trans { get; set; }

        /// <summary>
        /// Passed unchanged to every WebClient constructor in this class.
        /// </summary>
        int timeout = 60;

        /// <summary>
        /// Sets nothing, so UrlAPI and Conn stay null until the caller assigns them.
        /// </summary>
        public WebAPI()
        {

        }
        /// <summary>
        /// Returns response.Id on success and -1 on failure, so a server Id of -1 cannot be told
        /// apart from an error.
        /// </summary>
        public int Check(Dane dane)
        {
            int result = 0;
            try
            {
                // All eight Dane fields are copied one by one, so a field added to Dane is not
                // sent unless it is also added here.
                emo.SharedCode.webAPI.Category.DataDto data = new emo.SharedCode.webAPI.Category.DataDto
                {
                    SessionId = (string)Conn,
                    dane = new emo.SharedCode.webAPI.Category.Dane
                    {
                        ConnString = dane.ConnString,
                        IdProgramu = dane.IdProgramu,
                        IdUstawienia = dane.IdUstawienia,
                        Id = dane.Id,
                        NowyAlgorytm = dane.NowyAlgorytm,
                        Nazwa = dane.Nazwa,
                        Towar = dane.Towar,
                        KategoriaSklepowa = dane.KategoriaSklepowa
                    }
                };


                // The base address comes from UrlAPI and the request path below is relative to it.
                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);

                emo.SharedCode.webAPI.Category.ResponseDto response = webClient.DoRequest<emo.SharedCode.webAPI.Category.ResponseDto>(
                   $"api/Category/check",
                       RESTHttpClient.TypeREST.POST, data, "application/json"
                   );


                // Only exactly 200 counts as success; a 201 or 204 reply takes the error branch
                // even if the server did the work.
                if (webClient.LastStatusCode == 200)
                {
                    result = response.Id;
                }
                else
                {
                    // For example, status 500 with body "x" gives "Kod połączenia: 500. Odpowiedź:
                    // x".
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    result = -1;
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the casts, the client construction, the request and the
                // response handling alike.
                ErrMsg = "Błąd:" + ex.Message;
                result = -1;
            }
            return result;
        }




        /// <summary>
        /// Sends the same full Dane payload as Check, but to the assignProductCategory path, and
        /// returns the response's Result flag instead of an Id.
        /// </summary>
        public bool PrzypiszKategorieProdukt(Dane dane)
        {
            bool result = false;
            try
            {
                emo.SharedCode.webAPI.Category.DataDto data = new emo.SharedCode.webAPI.Category.DataDto
                {
                    SessionId = (string)Conn,
                    dane = new emo.SharedCode.webAPI.Category.Dane
                    {
                        ConnString = dane.ConnString,
                        IdProgramu = dane.IdProgramu,
                        IdUstawienia = dane.IdUstawienia,
                        Id = dane.Id,
                        NowyAlgorytm = dane.NowyAlgorytm,
                        Nazwa = dane.Nazwa,
                        Towar = dane.Towar,
                        KategoriaSklepowa = dane.KategoriaSklepowa
                    }
                };


                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);

                emo.SharedCode.webAPI.Category.ResponseDto response = webClient.DoRequest<emo.SharedCode.webAPI.Category.ResponseDto>(
                   $"api/Category/assignProductCategory",
                       RESTHttpClient.TypeREST.POST, data, "application/json"
                   );

                // On 200 the boolean comes from the server, so a false here is not always a
                // transport error, and ErrMsg is then left unchanged.
                if (webClient.LastStatusCode == 200)
                {
                    result = response.Result;
                }
                else
                {
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }
            return result;
        }



        /// <summary>
        /// Sends the full Dane payload to checkAddOrUpdate and returns response.Id, or -1 on
        /// failure, like Check.
        /// </summary>
        public int SprawdzDodajZmien(Dane dane)
        {
            int result = 0;
            try
            {
                emo.SharedCode.webAPI.Category.DataDto data = new emo.SharedCode.webAPI.Category.DataDto
                {
                    SessionId = (string)Conn,
                    dane = new emo.SharedCode.webAPI.Category.Dane
                    {
                        ConnString = dane.ConnString,
                        IdProgramu = dane.IdProgramu,
                        IdUstawienia = dane.IdUstawienia,
                        Id = dane.Id,
                        NowyAlgorytm = dane.NowyAlgorytm,
                        Nazwa = dane.Nazwa,
                        Towar = dane.Towar,
                        KategoriaSklepowa = dane.KategoriaSklepowa
                    }
                };


                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);

                emo.SharedCode.webAPI.Category.ResponseDto response = webClient.DoRequest<emo.SharedCode.webAPI.Category.ResponseDto>(
                   $"api/Category/checkAddOrUpdate",
                       RESTHttpClient.TypeREST.POST,
                       data,
                       "application/json"
                   );


                if (webClient.LastStatusCode == 200)
                {
                    result = response.Id;
                }
                else
                {
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    result = -1;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Sends only SessionId and the Cecha number, with no Dane payload.
        /// </summary>
        public bool UsunCecha(int Cecha)
        {
            bool result = false;
            try
            {
                emo.SharedCode.webAPI.Category.DataDto data = new emo.SharedCode.webAPI.Category.DataDto
                {
                    SessionId = (string)Conn,
                    Cecha = Cecha
                };


                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);

                emo.SharedCode.webAPI.Category.ResponseDto response = webClient.DoRequest<emo.SharedCode.webAPI.Category.ResponseDto>(
                   $"api/Category/DeleteAttribute",
                       RESTHttpClient.TypeREST.POST,
                       data,
                       "application/json"
                   );

                if (webClient.LastStatusCode == 200)
                {
                    result = response.Result;
                }
                else
                {
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }
            return result;
        }



        /// <summary>
        /// Same payload shape as PrzypiszKategorieProdukt, sent to deleteProductCategory.
        /// </summary>
        public bool UsunKategorieProdukt(Dane dane)
        {
            bool result = false;
            try
            {
                emo.SharedCode.webAPI.Category.DataDto data = new emo.SharedCode.webAPI.Category.DataDto
                {
                    SessionId = (string)Conn,
                    dane = new emo.SharedCode.webAPI.Category.Dane
                    {
                        ConnString = dane.ConnString,
                        IdProgramu = dane.IdProgramu,
                        IdUstawienia = dane.IdUstawienia,
                        Id = dane.Id,
                        NowyAlgorytm = dane.NowyAlgorytm,
                        Nazwa = dane.Nazwa,
                        Towar = dane.Towar,
                        KategoriaSklepowa = dane.KategoriaSklepowa
                    }
                };


                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);

                emo.SharedCode.webAPI.Category.ResponseDto response = webClient.DoRequest<emo.SharedCode.webAPI.Category.ResponseDto>(
                   $"api/Category/deleteProductCategory",
                       RESTHttpClient.TypeREST.POST,
                       data,
                       "application/json"
                   );

                if (webClient.LastStatusCode == 200)
                {
                    result = response.Result;
                }
                else
                {
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends only SessionId to removeAll, so which records are affected depends on the session
        /// alone.
        /// </summary>
        public bool UsunMasowo()
        {
            bool result = false;
            try
            {
                emo.SharedCode.webAPI.Category.DataDto data = new emo.SharedCode.webAPI.Category.DataDto
                {
                    SessionId = (string)Conn
                };


                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);

                emo.SharedCode.webAPI.Category.ResponseDto response = webClient.DoRequest<emo.SharedCode.webAPI.Category.ResponseDto>(
                   $"api/Category/removeAll",
                       RESTHttpClient.TypeREST.POST,
                       data,
                       "application/json"
                   );

                if (webClient.LastStatusCode == 200)
                {
                    result = response.Result;
                }
                else
                {
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }
            return result;
        }
    }

    /// <summary>
    /// Parameter object whose values WebAPI copies field by field into the Category Dane sent over
    /// the wire.
    /// </summary>
    public class Dane
    {
        public int Id { get; set; }
        public bool NowyAlgorytm { get; set; }
        public string Nazwa { get; set; }
        public int IdUstawienia { get; set; }
        public int IdProgramu { get; set; }
        public int Towar { get; set; }
        /// <summary>
        /// This is a long while the other identifiers are int, so values above int range fit only
        /// here.
        /// </summary>
        public long KategoriaSklepowa { get; set; }
        public string ConnString { get; set; }

        /// <summary>
        /// ConnString is not assigned here, so it stays null until the caller sets it and is sent
        /// as null otherwise.
        /// </summary>
        public Dane()
        {
            Id = 0;
            NowyAlgorytm = false;
            Nazwa = string.Empty;
            IdUstawienia = 0;
            // IdProgramu defaults to 1 rather than 0, so a caller that leaves it unset still sends
            // 1.
            IdProgramu = 1;
            Towar = 0;
            KategoriaSklepowa = 0;
        }
    }
}
