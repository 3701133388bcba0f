/*
 * Supplies the client credentials and the redirect address as static read-only properties. Each
 * getter picks a sandbox or a production value by reading the Sandbox flag at the moment it is
 * called. Nothing is cached, so changing Sandbox switches all four values on their next read.
 */
using System.Windows.Forms;

namespace allegro_api.obiekty.Allegro
{
    public static class RESTApi
    {
        public static string ApiKey
        {
            get
            {
                if (RESTApi.Sandbox)
                {
                    return "<SANDBOX_API_KEY>";
                }                
                else
                {
                    return "<API_KEY>";
                }
            }
            
        }
        public static string ClientID
        {
            get
            {
                if (RESTApi.Sandbox)
                {
                    return "<SANDBOX_CLIENT_ID>";
                }                
                else
                {
                    return "<CLIENT_ID>";
                }
            }
        }


        public static string ClientSecret
        {
            get
            {
                if (RESTApi.Sandbox)
                {
                    return "<SANDBOX_CLIENT_SECRET>";
                }
                
                else
                {
                    return "<CLIENT_SECRET>";
                }
            }                        
        }


        public static string RedirectUri
        {
            get
            {
                if (RESTApi.Sandbox)
                {
                    return "https://www.vendor.example/allegro/sandbox/connect";
                }                
                else
                {
                    return "https://www.vendor.example/allegro/connect";
                }
            }
        }


        /// <summary>
        /// Defaults to false, so the production values are returned until a caller sets this to
        /// true.
        /// </summary>
        public static bool Sandbox { get; set; }
    }
}
