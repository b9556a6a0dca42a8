using System;

namespace Credits
{
    /// <summary>
    /// Outcome of an operation: success, a plain failure (with an optional readable message) or an error.
    /// </summary>
    public class AOResult
    {
        public bool IsSuccess { get; private set; }

        public string Message { get; private set; }

        public string ErrorCode { get; private set; }

        public Exception Exception { get; private set; }

        public void SetSuccess()
        {
            IsSuccess = true;
        }

        public void SetFailure(string message = null)
        {
            IsSuccess = false;
            Message = message;
        }

        public void SetError(string code, string message, Exception ex)
        {
            IsSuccess = false;
            ErrorCode = code;
            Message = message;
            Exception = ex;
        }
    }

    /// <summary>
    /// Outcome of an operation that gives back a value.
    /// </summary>
    public class AOResult<T> : AOResult
    {
        public AOResult()
        {
        }

        /// <param name="callerName">Name of the operation the result belongs to.</param>
        public AOResult(string callerName)
        {
            CallerName = callerName;
        }

        public string CallerName { get; private set; }

        public T Result { get; private set; }

        public void SetSuccess(T result)
        {
            Result = result;
            SetSuccess();
        }
    }
}
