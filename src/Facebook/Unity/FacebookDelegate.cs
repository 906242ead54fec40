/*
 * Declares a generic callback that receives one result, whose type must implement IResult.
 */
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T: IResult;
}
