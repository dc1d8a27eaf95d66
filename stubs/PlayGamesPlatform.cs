// Stand-in for the Google Play Games sign-in service: prints what it does. Authenticate signs the
// player in, or is declined when SIGN_IN_DECLINED=1; ReportProgress reports only when signed in.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        readonly Player _player = new Player();

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public ILocalUser localUser { get { return _player; } }

        public static PlayGamesPlatform Activate(){
            Social.Active = Instance;
            return Instance;
        }

        public void ShowAchievementsUI(){
            Console.WriteLine("Play Games: achievements shown");
        }

        public void SignOut(){
            _player.authenticated = false;
            Console.WriteLine("Play Games: signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback){
            if (_player.authenticated){
                Console.WriteLine("Play Games: achievement " + achievementID + " progress " + progress.ToString(CultureInfo.InvariantCulture));
            }
            callback(_player.authenticated);
        }

        class Player : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback){
                // Unlike the real service, this shows no sign-in screen; the outcome rests only on
                // the variable, which is read on each call.
                authenticated = Environment.GetEnvironmentVariable("SIGN_IN_DECLINED") != "1";
                Console.WriteLine(authenticated ? "Play Games: signed in" : "Play Games: sign-in declined");
                callback(authenticated);
            }
        }
    }
}
