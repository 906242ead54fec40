/*
 * Lists three HTTP verbs as an enum: GET, POST and DELETE.
 */
namespace Facebook.Unity
{
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }
}
