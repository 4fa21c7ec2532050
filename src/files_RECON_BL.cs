/*
 * Handles one uploaded file at a time: both methods accept exactly one part of at most 3 MB and
 * hash it with MD5. updateOnly also requires a hash form field equal to that digest, keeps only
 * the last path segment of the name and sends the bytes over FTP. HASHmd5 only reports the digest,
 * giving a client the value updateOnly expects.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Utils;

namespace RECON_BL
{
    public class files_RECON_BL
    {
        /// <summary>
        /// Update só suba el archivo
        /// </summary>
        /// <param name="file">File</param>
        /// <param name="formData">HashForm</param>
        /// <returns>ReturnFile</returns>
        public async Task<ExpandoObject> updateOnly(IList<HttpContent> file, NameValueCollection formData)
        {
            //validate upload 
            if (file.Count() < 1 || formData["hash"] == null)
                throw new Exception($"Parámetros incorrectos");
            if (file.Count() > 1)
                throw new Exception($"Sólo debe enviarse un archivo");
            //sizemax 3mb
            var size = file[0].Headers.ContentLength / 1024f / 1024f;
            // ContentLength is in bytes, so 3,145,728 bytes is exactly 3 MB and passes; a missing
            // length gives a null size, the comparison is then false and the file is accepted.
            if (size > 3)
                throw new Exception($"El tamaño del archivo supera el límite de 3 mb");

            byte[] contentFile = await file[0].ReadAsByteArrayAsync();
            string hashFilePost = Utils.Hash.MD5(contentFile);
            // Equals compares exactly and case-sensitively, so the client must send the digest in
            // the same text form that Utils.Hash.MD5 produces.
            if (!hashFilePost.Equals(formData["hash"]))
                throw new Exception($"El hash especificado no corresponde con el hash del archivo recibido");

            //send ftp
            var credentialsFtp = Properties.Settings.Default.ftpCredentials.Split(',');
            var fileNameUp = file[0].Headers.ContentDisposition.FileName.Replace($@"\", "").Replace("\"", "");
            // LastIndexOf gives -1 when there is no slash, leaving the name whole; "docs/a.pdf"
            // becomes "a.pdf".
            fileNameUp = fileNameUp.Substring(fileNameUp.LastIndexOf('/') + 1);
            if (fileNameUp.Length == 0 || fileNameUp == "." || fileNameUp == "..")
                throw new Exception($"El nombre del archivo no es válido");
            // ftpCredentials is comma-separated: item 0 is the base location, items 1 and 2 go to
            // the ftp constructor, and files land in its RECONDIGSELDAVIO folder.
            if (!new Utils.ftp(credentialsFtp[1], credentialsFtp[2], $@"{credentialsFtp[0]}/RECONDIGSELDAVIO").upload(fileNameUp, contentFile))
                throw new Exception($@"Ocurrió un problema al intentar guardar el archivo [ {fileNameUp} ] en el repositorio");

            return new
            {
                name = fileNameUp,
                contentType = file[0].Headers.ContentType.MediaType,
                length = file[0].Headers.ContentLength,
                hash = hashFilePost
            }.ToExpando();
        }

        /// <summary>
        /// Get HashMD5 from form Data
        /// </summary>
        /// <param name="file">File</param>
        /// <returns>File</returns>
        public async Task<ExpandoObject> HASHmd5(IList<HttpContent> file)
        {
            //validate file
            if (file.Count() < 1)
                throw new Exception($"Parámetros incorrectos");
            if (file.Count() > 1)
                throw new Exception($"Sólo debe enviarse un archivo");
            //sizemax 3mb
            var size = file[0].Headers.ContentLength / 1024f / 1024f;
            if (size > 3)
                throw new Exception($"El tamaño del archivo supera el límite de 3 mb");

            //HASHmd5            
            var hash = Utils.Hash.MD5(await file[0].ReadAsByteArrayAsync());

            return new
            {
                name = file[0].Headers.ContentDisposition.FileName.Replace($@"\", "").Replace("\"", ""),
                contentType = file[0].Headers.ContentType.MediaType,
                length = file[0].Headers.ContentLength,
                hash
            }.ToExpando();
        }
    }
}
