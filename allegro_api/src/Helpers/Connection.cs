/*
 * Checks whether a login succeeds for the settings passed in a Wejscie, returning true only when a
 * user name is set and Loguj reports success. Check builds a Logowanie from the Wejscie fields and
 * calls Loguj once. Any exception thrown during construction or login is caught, so a thrown error
 * and a rejected login both give false.
 */
using bralaVik.Rejestry.Helpers;
using allegro_api.obiekty.Allegro;
using System;

namespace allegro_api.Helpers;

public class Connection
{
    public static bool Check(Wejscie input)
    {
        bool result = false;
        try
        {
            // A null uAllegro throws here and ends in the catch as false; a null User is not equal
            // to String.Empty, so it still goes on to the login attempt.
            if (input.uAllegro.User != String.Empty)
            {
                allegro_api.obiekty.Allegro.Logowanie Log = new allegro_api.obiekty.Allegro.Logowanie(input.AppName, input.ConnStrEmo, input.uAllegro.Program)
                {
                    Auth_user = input.uAllegro.User,
                    IdUstawienia = input.IdUstawienia,
                    uAllegro = input.uAllegro,
                };

                if (Log.Loguj())
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
        }
        catch
        {
            result = false;
        }

        return result;
    }
}


public class Wejscie
{
    public Allegro uAllegro { get; set; }
    public string ConnStrEmo { get; set; }
    public int IdUstawienia { get; set; }
    public string AppName { get; set; }
}
