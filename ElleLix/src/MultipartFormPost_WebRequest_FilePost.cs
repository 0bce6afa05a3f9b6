/*
 * Builds a multipart/form-data body in memory and sends it as an HTTP POST. MultipartFormDataPost
 * makes a random boundary and has GetMultipartFormData turn every dictionary entry into one byte
 * array with it. It then sets ContentLength from that array, writes the array to the request
 * stream and reads the response. FileParameter carries the bytes, name and content type of one
 * file part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ElleLix
{
    /// <summary>
    /// Posts form fields and files as multipart/form-data.
    /// </summary>
    public class MultipartFormPost_WebRequest_FilePost
    {
        private static readonly Encoding encoding = Encoding.UTF8;

        /// <summary>
        /// Posts the parameters (a FileParameter value becomes a file part, any other value a
        /// text field) and returns the response. An error status throws a WebException.
        /// </summary>
        public static HttpWebResponse MultipartFormDataPost(string postUrl, string userAgent, Dictionary<string, object> postParameters)
        {
            // The "N" format gives 32 hex digits with no dashes, so the boundary is ten dashes
            // plus those digits. The boundary must not appear inside any part's content.
            string formDataBoundary = "----------" + Guid.NewGuid().ToString("N");
            string contentType = "multipart/form-data; boundary=" + formDataBoundary;

            byte[] formData = GetMultipartFormData(postParameters, formDataBoundary);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
            request.Method = "POST";
            request.ContentType = contentType;
            request.UserAgent = userAgent;
            // ContentLength must equal the bytes written, which is why the whole body is built
            // before the request is opened.
            request.ContentLength = formData.Length;

            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(formData, 0, formData.Length);
            }

            return request.GetResponse() as HttpWebResponse;
        }

        private static byte[] GetMultipartFormData(Dictionary<string, object> postParameters, string boundary)
        {
            using (MemoryStream formDataStream = new MemoryStream())
            {
                bool needsCLRF = false;

                foreach (KeyValuePair<string, object> param in postParameters)
                {
                    // Each part except the first is preceded by CRLF, which ends the previous
                    // part's content; the footer supplies the last one. For example, fields a=1
                    // and b=2 give
                    // "--B\r\n…name=\"a\"\r\n\r\n1\r\n--B\r\n…name=\"b\"\r\n\r\n2\r\n--B--\r\n".
                    if (needsCLRF)
                    {
                        formDataStream.Write(encoding.GetBytes("\r\n"), 0, encoding.GetByteCount("\r\n"));
                    }
                    needsCLRF = true;

                    if (param.Value is FileParameter)
                    {
                        FileParameter fileToUpload = (FileParameter)param.Value;

                        // The key and file name go in unescaped. A null FileName falls back to the
                        // key, and a null ContentType to application/octet-stream.
                        string header = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n",
                            boundary,
                            param.Key,
                            fileToUpload.FileName ?? param.Key,
                            fileToUpload.ContentType ?? "application/octet-stream");

                        formDataStream.Write(encoding.GetBytes(header), 0, encoding.GetByteCount(header));
                        formDataStream.Write(fileToUpload.File, 0, fileToUpload.File.Length);
                    }
                    else
                    {
                        // string.Format writes a null value as an empty field; any other value is
                        // written as its ToString text.
                        string postData = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}",
                            boundary,
                            param.Key,
                            param.Value);
                        formDataStream.Write(encoding.GetBytes(postData), 0, encoding.GetByteCount(postData));
                    }
                }

                // The closing boundary ends in two dashes. An empty dictionary yields a body of
                // just this footer.
                string footer = "\r\n--" + boundary + "--\r\n";
                formDataStream.Write(encoding.GetBytes(footer), 0, encoding.GetByteCount(footer));

                return formDataStream.ToArray();
            }
        }

        /// <summary>
        /// One file part: its bytes, the file name and the content type.
        /// </summary>
        public class FileParameter
        {
            public byte[] File { get; set; }
            public string FileName { get; set; }
            public string ContentType { get; set; }

            public FileParameter(byte[] file, string filename, string contenttype)
            {
                File = file;
                FileName = filename;
                ContentType = contenttype;
            }
        }
    }
}
