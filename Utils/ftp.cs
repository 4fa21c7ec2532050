/*
 * Uploads a byte array to an FTP server with FtpWebRequest, using the host, folder and credentials
 * given once to the constructor. Each upload is a single request: the bytes are written to the
 * request stream, then the response is read. Only the ClosingData (226) status counts as success.
 * A WebException from either step comes back as false, while other exceptions reach the caller.
 */
using System.Net;

namespace Utils
{
    public class ftp
    {
        private readonly string user;
        private readonly string password;
        private readonly string url;

        /// <param name="url">host[:port]/folder of the repository, without ftp://</param>
        public ftp(string user, string password, string url)
        {
            this.user = user;
            this.password = password;
            this.url = url;
        }

        /// <summary>
        /// Stores the bytes as ftp://url/fileName; false when the transfer fails.
        /// </summary>
        public bool upload(string fileName, byte[] content)
        {
            try
            {
#pragma warning disable SYSLIB0014 // FtpWebRequest is .NET's own FTP client
                // The address is url and fileName joined by one slash, so url needs no scheme and
                // no trailing slash.
                var request = (FtpWebRequest)WebRequest.Create($"ftp://{url}/{fileName}");
#pragma warning restore SYSLIB0014
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(user, password);
                request.ContentLength = content.Length;
                using (var stream = request.GetRequestStream())
                    stream.Write(content, 0, content.Length);
                using (var response = (FtpWebResponse)request.GetResponse())
                    return response.StatusCode == FtpStatusCode.ClosingData;
            }
            catch (WebException)
            {
                return false;
            }
        }
    }
}
