/*
 * Holds the current token set and its local expiry time, and builds the authorization header from
 * them. Init or InitOffline must run first; until then the header is an empty string. A successful
 * refresh replaces the tokens in place.
 */
using System;
using VelsaTix.Data;
using VelsaTix.Helpers;
using VelsaTix.Models;

namespace VelsaTix.Data
{
    public class AuthManager
    {
        private PAuthData auth;
        private DateTime expiresAt;

        public void Init(PAuthData authData)
        {
            // Copies each field into a new object, so later changes to the caller's object leave
            // the stored tokens alone. ExpiresIn is treated as minutes.
            auth = new PAuthData
            {
                AccessToken = authData.AccessToken,
                RefreshToken = authData.RefreshToken,
                ExpiresIn = authData.ExpiresIn,
                TokenType = authData.TokenType
            };
            //How long until token is expired
            expiresAt = DateTime.Now.AddMinutes(authData.ExpiresIn);
        }

        public void InitOffline()
        {
            auth = new PAuthData
            {
                AccessToken = "OFFLINE",
                RefreshToken = "OFFLINE_REFRESH",
                ExpiresIn = 10 * 60,
                TokenType = "OFFLINE_TOKEN"
            };
            // This expiry is fixed at 1440 minutes (one day) and does not follow the ExpiresIn
            // value above.
            expiresAt = DateTime.Now.AddMinutes(1440);
        }

        public bool IsExpired()
        {
            return DateTime.Now >= expiresAt;
        }

        public string AuthorizationHeader
        {
            get 
            {
                // The token type is followed directly by the access token in angle brackets: type
                // "Bearer" and token "abc" give "Bearer<abc>".
                return auth != null ? auth.TokenType + "<" + auth.AccessToken + ">" : "";
            }
        }

        public async void RefreshAuth()
        {
            if(auth != null)
            {
                // On an invalid result the existing tokens and expiry are kept. Because this
                // method is async void, callers cannot await it.
                PResultRefresh refreshRes = await RequestHelper.AuthTokenRefresh(ConfigManager, auth.RefreshToken);
                if(refreshRes.Valid)
                    Init(refreshRes.Auth);
            }
        }

        public ConfigManager ConfigManager
        {
            get { return ConfigManager.Instance; }
        }
    }
}
