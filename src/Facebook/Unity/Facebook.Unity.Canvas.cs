/*
 * Declares a callback that takes whether Unity is shown, and two result interfaces extending
 * IResult for app-link data and app-request recipients.
 */
namespace Facebook.Unity
{
    using System.Collections.Generic;
    using UnityEngine;

    public delegate void HideUnityDelegate(bool isUnityShown);

    public interface IAppLinkResult : IResult
    {
        IDictionary<string, object> Extras { get; }

        string Ref { get; }

        string TargetUrl { get; }

        string Url { get; }
    }

    public interface IAppRequestResult : IResult
    {
        IEnumerable<string> To { get; }

        string RequestID { get; }
    }
}
