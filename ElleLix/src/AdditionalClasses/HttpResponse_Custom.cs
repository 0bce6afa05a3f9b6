namespace ElleLix.AdditionalClasses
{
    using System.Net;

    /// <summary>
    /// The outcome of a web request: an error flag with its text, or the response body.
    /// </summary>
    public class HttpResponse_Custom
    {
        public bool isError { get; set; }
        public string error { get; set; }
        public string responseData { get; set; }
        public HttpWebResponse response { get; set; }

        public HttpResponse_Custom()
        {
            isError = false;
            error = string.Empty;
            responseData = string.Empty;
            response = null;
        }

        public HttpResponse_Custom(bool isError, string error, string responseData, HttpWebResponse response)
        {
            this.isError = isError;
            this.error = error;
            this.responseData = responseData;
            this.response = response;
        }
    }
}
