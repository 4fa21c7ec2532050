/*
 * Tests files_RECON_BL. HASHmd5 reads a single multipart part and reports its name, content type,
 * length and MD5 hash. updateOnly takes the same part plus a "hash" form value and stores the file
 * only when that value matches. Storage goes to the FTP server run by the ftpServer fixture.
 * Through IClassFixture that server starts once for all tests in this class, and its root folder
 * is read back to confirm the stored bytes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace RECON_BL.Tests
{
    /// <summary>
    /// File hash and upload, with each part built as a multipart upload hands it over.
    /// </summary>
    public class filesTests : IClassFixture<ftpServer>
    {
        private readonly ftpServer server;
        private readonly files_RECON_BL files = new files_RECON_BL();

        /// <summary>
        /// xUnit passes in the shared fixture, so each test instance sees the same server and root.
        /// </summary>
        public filesTests(ftpServer server) => this.server = server;

        /// <summary>
        /// Builds the part as a browser's multipart form sends it. Name and FileName carry their
        /// quotes, as they appear in a Content-Disposition header, and the results are expected
        /// without them.
        /// </summary>
        private static IList<HttpContent> upload(string fileName, string contentType, byte[] bytes)
        {
            var content = new ByteArrayContent(bytes);
            content.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"file\"", FileName = $"\"{fileName}\"" };
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
            return new List<HttpContent> { content };
        }

        /// <summary>
        /// The form values that updateOnly reads, holding just the expected hash.
        /// </summary>
        private static NameValueCollection hash(string value) => new NameValueCollection { { "hash", value } };

        [Fact]
        public async Task hashGivesEachFilesDataAndRefusesNoneSeveralOrOver3MB()
        {
            IDictionary<string, object> text = await files.HASHmd5(upload("nota.txt", "text/plain", Encoding.ASCII.GetBytes("abc")));
            IDictionary<string, object> pdf = await files.HASHmd5(upload("acta.pdf", "application/pdf", new byte[] { 1, 2, 3, 4 }));

            // Length comes back as a long, and the hash as lowercase hexadecimal text.
            Assert.Equal(new object[] { "nota.txt", "text/plain", 3L, "900150983cd24fb0d6963f7d28e17f72" }, new[] { text["name"], text["contentType"], text["length"], text["hash"] });
            Assert.Equal(new object[] { "acta.pdf", "application/pdf", 4L, "08d6c05a21512a79a1dfeb9d2a8f262f" }, new[] { pdf["name"], pdf["contentType"], pdf["length"], pdf["hash"] });

            var two = upload("a.txt", "text/plain", new byte[1]);
            // Two parts in one upload, which the hash check refuses.
            two.Add(upload("b.txt", "text/plain", new byte[1])[0]);
            Assert.Equal("Parámetros incorrectos", (await Assert.ThrowsAsync<Exception>(() => files.HASHmd5(new List<HttpContent>()))).Message);
            Assert.Equal("Sólo debe enviarse un archivo", (await Assert.ThrowsAsync<Exception>(() => files.HASHmd5(two))).Message);
            // 3 * 1024 * 1024 + 1 = 3,145,729 bytes, one byte over the limit.
            Assert.Contains("límite de 3 mb", (await Assert.ThrowsAsync<Exception>(() => files.HASHmd5(upload("big.bin", "application/octet-stream", new byte[3 * 1024 * 1024 + 1])))).Message);
        }

        [Fact]
        public async Task uploadStoresTheFileWhoseHashMatches()
        {
            var bytes = Encoding.UTF8.GetBytes("expediente 12/2026");
            // The file is hashed first, and that hash is sent with the upload, as a caller would.
            IDictionary<string, object> hashed = await files.HASHmd5(upload("expediente.txt", "text/plain", bytes));

            IDictionary<string, object> stored = await files.updateOnly(upload("expediente.txt", "text/plain", bytes), hash((string)hashed["hash"]));

            Assert.Equal("expediente.txt", stored["name"]);
            Assert.Equal(hashed["hash"], stored["hash"]);
            // The file lands in RECONDIGSELDAVIO under the server root, under the part's own name.
            Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(server.root, "RECONDIGSELDAVIO", "expediente.txt")));
        }

        [Fact]
        public async Task uploadRefusesAWrongHashOrABadName()
        {
            var bytes = Encoding.UTF8.GetBytes("contenido");
            // The correct hash, so the name checks below fail on the name alone.
            var right = Utils.Hash.MD5(bytes);

            Assert.Contains("no corresponde", (await Assert.ThrowsAsync<Exception>(() => files.updateOnly(upload("otro.txt", "text/plain", bytes), hash("0123")))).Message);
            // A hash mismatch writes nothing to the server.
            Assert.False(File.Exists(Path.Combine(server.root, "RECONDIGSELDAVIO", "otro.txt")));
            // A name ending in a separator and the name ".." are both refused with the same
            // message.
            Assert.Equal("El nombre del archivo no es válido", (await Assert.ThrowsAsync<Exception>(() => files.updateOnly(upload("carpeta/", "text/plain", bytes), hash(right)))).Message);
            Assert.Equal("El nombre del archivo no es válido", (await Assert.ThrowsAsync<Exception>(() => files.updateOnly(upload("..", "text/plain", bytes), hash(right)))).Message);
        }
    }
}
