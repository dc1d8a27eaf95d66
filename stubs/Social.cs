// Stand-in for Unity's Social API. Until a platform is activated, Social.Active is a platform
// where nobody is signed in: it signs nobody in and reports nothing.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Nobody();

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback){
            Active.ReportProgress(achievementID, progress, callback);
        }

        /// <summary>
        /// Lets Engine.Clear restore the signed-out platform between launches. Unity's Social has
        /// no such member.
        /// </summary>
        internal static void Reset(){
            Active = new Nobody();
        }

        class Nobody : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }

            public void Authenticate(Action<bool> callback){
                callback(false);
            }

            public void ReportProgress(string achievementID, double progress, Action<bool> callback){
                callback(false);
            }
        }
    }
}
