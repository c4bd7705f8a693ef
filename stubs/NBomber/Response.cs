// Stand-in for NBomber's Response (NBomber is not served by any registry here).

namespace NBomber.Contracts
{
    /// <summary>
    /// The result of a step or a scenario run: ok or failed.
    /// </summary>
    public sealed class Response<T>
    {
        public bool IsError { get; }

        internal Response(bool isError)
        {
            IsError = isError;
        }
    }

    public static class Response
    {
        public static Response<object> Ok()
        {
            return new Response<object>(false);
        }

        public static Response<object> Fail()
        {
            return new Response<object>(true);
        }
    }
}
