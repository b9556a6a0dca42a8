namespace Credits.Models
{
    /// <summary>
    /// The backend's JSON envelope: {"isSuccess", "message", "result"}.
    /// </summary>
    public class ServerResponse
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; }

        public void SetSuccess()
        {
            IsSuccess = true;
        }
    }

    /// <summary>
    /// The backend's JSON envelope with its payload.
    /// </summary>
    public class ServerResponse<T> : ServerResponse
    {
        public T Result { get; set; }

        public void SetSuccess(T result)
        {
            Result = result;
            SetSuccess();
        }
    }
}
