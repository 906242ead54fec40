// Stand-in for the Facebook SDK: one local player, the permissions asked are granted, scores kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }
    public interface ILoginResult : IResult { }
    public interface IShareResult : IResult { }
    public interface IGraphResult : IResult { }

    class Result : ILoginResult, IShareResult, IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public IEnumerable<string> Permissions => granted;
        internal HashSet<string> granted = new HashSet<string>();
    }

    public static class FB
    {
        const string player = "Local Player";
        static readonly Dictionary<string, int> scores = new Dictionary<string, int>();

        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) => LogIn(permissions, callback);
        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) => LogIn(permissions, callback);

        static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            // Logs in at once and grants every permission asked, with no FB.Init needed. The SDK
            // shows a dialog that the player may refuse or cancel.
            AccessToken.CurrentAccessToken ??= new AccessToken();
            AccessToken.CurrentAccessToken.granted.UnionWith(permissions);
            Console.WriteLine("facebook: logged in as " + player + " with " + string.Join(", ", AccessToken.CurrentAccessToken.granted));
            callback?.Invoke(new Result());
        }

        public static void LogOut() => AccessToken.CurrentAccessToken = null;

        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Console.WriteLine("facebook: shared " + contentURL);
            callback?.Invoke(new Result());
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            Result result = new Result();
            // Only a score post to /me/scores and a read of /app/scores are answered, from memory.
            // The SDK sends any query to the Graph API.
            if (query == "/me/scores" && method == HttpMethod.POST) scores[player] = int.Parse(formData["score"]);
            else if (query == "/app/scores" && method == HttpMethod.GET)
                result.ResultDictionary["data"] = scores.OrderByDescending(s => s.Value)
                    .Select(s => (object)new Dictionary<string, object> { { "score", s.Value }, { "name", s.Key } }).ToList();
            else result.Error = "unknown query " + query;
            callback?.Invoke(result);
        }
    }
}
