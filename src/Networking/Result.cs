using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Sellerix.LoadTest.Base.Networking
{
    /// <summary>
    /// Result is a helper class for returning our responses or error messages without throwing exceptions.
    /// </summary>
    /// <typeparam name="TResult">The type of result.</typeparam>
    /// <typeparam name="TError">The error message type.</typeparam>
    [DebuggerDisplay("{" + nameof(GetDebugDisplay) + "()}")]
    public struct Result<TResult, TError>
    {
        /// <summary>
        /// A default instance has Successful false, a null Error and no ErrorCode.
        /// </summary>
        public bool Successful { get; }

        public TResult Data { get; }

        public TError Error { get; }

        /// <summary>
        /// Null on success; set only by the error constructor.
        /// </summary>
        public int? ErrorCode { get; }

        public Result(TResult data)
        {
            this.Data = data;
            this.Successful = true;
        }

        public Result(TError errorMessage, int errorCode)
        {
            this.Error = errorMessage;
            this.Successful = false;
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// Data is the default value whenever this returns false.
        /// </summary>
        public bool TryGetData([MaybeNullWhen(false)] out TResult data)
        {
            data = this.Data;
            return this.Successful;
        }

        /// <summary>
        /// Lets a plain TResult be returned where a Result is expected and treated as success.
        /// </summary>
        public static implicit operator Result<TResult, TError>(TResult data) => new Result<TResult, TError>(data);

        private string GetDebugDisplay() => this.Successful ? $"Successful: {this.Data}" : $"Error: {this.Error}";

        /// <summary>
        /// Throws when the held Data or Error is null.
        /// </summary>
        public override string ToString() => this.Successful ? this.Data.ToString() : this.Error.ToString();
    }
}
