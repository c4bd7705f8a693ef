/*
 * Wraps the outcome of a request as either a response or an error code with a debug message, so
 * callers branch with Match instead of checking for null. Success depends only on whether Response
 * is non-null. The async extension applies the same Match directly to a pending task.
 */
using System;
using System.Threading.Tasks;
using Sellerix.Protocol.RequestAndResponse;

namespace Sellerix.LoadTest.Base.Protocol
{
    public class ErrorContainer
    {
        public readonly short ErrorCode;
        public readonly string DebugMessage;

        public ErrorContainer(short errorCode, string debugMessage)
        {
            ErrorCode = errorCode;
            DebugMessage = debugMessage;
        }
    }
    
    public readonly struct ResponseContainer<TResponse> where TResponse : IBaseResponse
    {
        public readonly TResponse Response;
        public readonly ErrorContainer Error;
        /// <summary>
        /// A successful call that returns a null response counts as a failure, with an Error that says
        /// so.
        /// </summary>
        public bool Success => Response != null;

        public ResponseContainer(TResponse response)
        {
            Response = response;
            // For example, passing null gives Success false, and Match then calls onError with
            // code 0 and "The response is null.".
            Error = response == null ? new ErrorContainer(0, "The response is null.") : default;
        }
        
        public ResponseContainer(ErrorContainer error)
        {
            // Resetting to default first leaves Response at its default value, so for a
            // reference-type response Success is false in this error form.
            this = default;
            Error = error;
        }

        public TResult Match<TResult>(Func<TResponse, TResult> onSuccess, Func<short, string, TResult> onError)
        {
            if(!Success) return onError(Error.ErrorCode, Error.DebugMessage); 
            
            return onSuccess(Response);
        } 
        
        /// <summary>
        /// The state is passed through to whichever callback runs, so the callbacks need not
        /// capture outer variables.
        /// </summary>
        public TResult Match<TState, TResult>(TState state, Func<TResponse, TState, TResult> onSuccess, Func<short, string, TState, TResult> onError)
        {
            if(!Success) return onError(Error.ErrorCode, Error.DebugMessage, state); 
            
            return onSuccess(Response, state);
        } 
    }

    public static class ResponseContainerAsyncExt
    {
        public static async Task<TResult> Match<TResponse, TResult, TState>(
            this Task<ResponseContainer<TResponse>> responseTask, TState state, Func<TResponse, TState, TResult> onSuccess,
            Func<short, string, TState, TResult> onError) where TResponse : IBaseResponse
        {
            var response = await responseTask;

            return response.Match(state, onSuccess, onError);
        }
    }
}
