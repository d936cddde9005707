/*
 * Uploads a local file to a web server as multipart/form-data POST requests, either whole in one
 * request or split into byte ranges. UploadFileInChunks builds an Upload.ashx address carrying the
 * token and folder as query values. It keeps one file stream open and one FilePart whose start and
 * end it moves for each chunk, sending each range through MultiPartUpload. MultiPartUpload sets
 * the exact Content-Length before writing, from the boundaries, formatted part headers and ranges,
 * then streams the parts and returns the response body as text. ValidateXml reads that body's
 * ResponseCode and throws unless it matches; the chunked path expects 0 after every chunk.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Collections.Generic;
using System.Text;

namespace ShareCapture.FileTransfer
{
	/// <summary>
	/// This class is used to upload a file as multi part form data.
	/// </summary>
	public class HTTPUpload
	{
		#region MultiPart Upload
		//the multi part constants.
		private static readonly string BOUNDARY = "----------------------------" + DateTime.Now.Ticks.ToString("x");
		/// <summary>
		/// BOUNDARY is fixed once when the class initializes, so every multipart request in a run
		/// shares it.
		/// </summary>
		private static readonly byte[] BOUNDARY_BYTES = System.Text.Encoding.ASCII.GetBytes("--" + BOUNDARY + "\r\n");
		private static readonly byte[] END_BOUNDARY_BYTES = System.Text.Encoding.ASCII.GetBytes("--" + BOUNDARY + "--\r\n");
		private static readonly byte[] NEW_LINE_BYTES = System.Text.Encoding.ASCII.GetBytes("\r\n");
		/// <summary>
		/// Placeholders {2}-{3}/{4} are start, inclusive end and total length; a 10-byte file in
		/// 4-byte chunks sends 0-3/10, 4-7/10, then 8-9/10.
		/// </summary>
		private const string DEFAULT_HEADER_TEMPLATE = "Content-Disposition: form-data; name=\"{0}\";filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\nContent-Range: {2}-{3}/{4}\r\n\r\n";

		public static void UploadFileInChunks(string host, string uploadToken, string uploadFolderPath, string localFilePath, long chunkSize)
		{
			// Parsed from a whole address, so that host may carry a port ("localhost:8080")
			UriBuilder builder = new UriBuilder(Uri.UriSchemeHttp + "://" + host);
			builder.Path = "/Upload.ashx";

			List<string> paramsToAdd = new List<string>(
				new string[] 
				{
					"uploadToken=" + Uri.EscapeDataString(uploadToken),
					"destFolderPath=" + Uri.EscapeDataString(uploadFolderPath),
				});

			// UriBuilder adds the leading '?', so only the '&' separators are joined here.
			builder.Query = string.Join("&", paramsToAdd.ToArray());
			string url = builder.ToString();

			string xmlResponse;
			using (FileStream binaryStream = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
			{

				long contentLength = binaryStream.Length;
				List<FilePart> fileParts = new List<FilePart>();
				FilePart fileToSend = new FilePart();
				fileToSend.binaryStream = binaryStream;
				fileToSend.filename = localFilePath;
				fileToSend.totalFileLength = contentLength;
				fileParts.Add(fileToSend);
				// With length 10 and chunkSize 4, starts are 0, 4 and 8; at 8 the check shrinks
				// chunkSize to 2, so the last range ends at 9 and start 10 ends the loop. An empty
				// file sends no request.
				for (long start = 0; start < contentLength; start += chunkSize)
				{
					if (start + chunkSize > contentLength)
					{
						chunkSize = contentLength - start;
					}
					fileToSend.startPos = start;
					fileToSend.endPos = start + chunkSize - 1; 
					// The list holds the same FilePart changed above, so each call sends the
					// current range; null selects DEFAULT_HEADER_TEMPLATE.
					xmlResponse = MultiPartUpload(url, fileParts, null);
					// A non-zero code or unreadable reply throws here and stops the remaining
					// chunks; the using block still closes the file.
					ValidateXml(0, xmlResponse);
				}
			}
		}

		public static void ValidateXml(int expectedErrorCode, string xmlResponse)
		{
			int actualErrorCode;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xmlResponse);
				// A missing node makes SelectSingleNode return null. The resulting exception is
				// caught below and wrapped, like bad XML or a non-integer code.
				actualErrorCode = int.Parse(doc.SelectSingleNode("//Response/ResponseCode").InnerText);
			}
			catch (Exception x)
			{
				throw new Exception(string.Format("There was a problem parsing the XML returned.  The ResponseCode node could not be found.  The returned xml was: {0}", xmlResponse), x);
			}
			// Kept outside the try so a code mismatch is not reported as a parsing problem.
			if (actualErrorCode != expectedErrorCode)
			{
				string message = string.Format("The expected error code did not match the actual response code. Expected: {0}; Actual: {1}", expectedErrorCode, actualErrorCode);
				throw new Exception(message);
			}
		}

		private static HttpWebRequest GetHttpObject(string url, string boundary)
		{
			HttpWebRequest httpObj = (HttpWebRequest)WebRequest.Create(url);
			httpObj.ContentType = "multipart/form-data; boundary=" + boundary;
			httpObj.Method = "POST";
			httpObj.KeepAlive = true;
			// Sends the current process's Windows credentials if the server asks for
			// authentication.
			httpObj.Credentials = System.Net.CredentialCache.DefaultCredentials;
			return httpObj;
		}


		/// <summary>
		/// Each part adds its header bytes, its range length and 2 for the CRLF after its content.
		/// Boundaries are added by the caller. The sum must equal what MultiPartUpload writes,
		/// because ContentLength is fixed before the body is sent.
		/// </summary>
		private static long GetFilePartsLength(List<FilePart> fileParts, string headerTemplate)
		{
			long totalLengthExceptEndBoundary = 0;

			foreach (FilePart file in fileParts)
			{
				string fileHeader = GetFilePartHeader(file, headerTemplate);
				// Counts UTF-8 bytes rather than characters, since a file name with non-ASCII
				// characters takes more bytes than characters.
				long fileHeaderByteLength = System.Text.Encoding.UTF8.GetBytes(fileHeader).Length;
				long fileContentLength = file.Length;
				totalLengthExceptEndBoundary += fileHeaderByteLength + fileContentLength + 2;
			}

			return totalLengthExceptEndBoundary;
		}

		private static string GetFilePartHeader(FilePart filePart, string headerTemplate)
		{
			return string.Format(headerTemplate,
					"file",
					filePart.filename,
					filePart.startPos,
					filePart.endPos,
					filePart.totalFileLength);
		}



		public static string MultiPartUpload(string url, List<FilePart> fileParts, string optionalHeaderTemplate)
		{
			HttpWebRequest httpObj = GetHttpObject(url, BOUNDARY);
			string headerTemplate;
			if (optionalHeaderTemplate == null)
			{
				headerTemplate = DEFAULT_HEADER_TEMPLATE;
			}
			else
			{
				headerTemplate = optionalHeaderTemplate;
			}

			// One opening boundary per part plus the single closing boundary; with one part that
			// is two boundary lines.
			long totalLengthExceptEndBoundary = BOUNDARY_BYTES.Length*fileParts.Count + END_BOUNDARY_BYTES.Length;
			long fileLength = GetFilePartsLength(fileParts, headerTemplate);

			httpObj.ContentLength = totalLengthExceptEndBoundary + fileLength;

			Stream rs = httpObj.GetRequestStream();
			byte[] buffer = new byte[4096];
			foreach (FilePart filePart in fileParts)
			{
				rs.Write(BOUNDARY_BYTES, 0, BOUNDARY_BYTES.Length);

				string fileHeader = GetFilePartHeader(filePart, headerTemplate);
				byte[] fileHeaderBytes = System.Text.Encoding.UTF8.GetBytes(fileHeader);
				rs.Write(fileHeaderBytes, 0, fileHeaderBytes.Length);

				long contentLength = filePart.Length;
				int bytesRead = 0;
				
				// Seeking to startPos makes the shared stream read this part's range whatever
				// position the previous chunk left it at.
				filePart.binaryStream.Seek(filePart.startPos, SeekOrigin.Begin);
				while (contentLength > 0)
				{
					// Reads the smaller of the remaining count and 4096; the int cast happens only
					// when the remainder is below the buffer size.
					bytesRead = filePart.binaryStream.Read(buffer, 0, contentLength < buffer.Length ? (int)contentLength : buffer.Length);
					// A zero read means the file is shorter than the declared range; throwing
					// avoids sending fewer bytes than ContentLength promised.
					if (bytesRead == 0)
					{
						throw new EndOfStreamException(string.Format("Unexpected end of stream: expecting {0} remaining.", contentLength));
					}
					rs.Write(buffer, 0, bytesRead);
					rs.Flush();
					contentLength -= bytesRead;
				}
				
				// This CRLF is the +2 counted per part in GetFilePartsLength.
				rs.Write(NEW_LINE_BYTES, 0, NEW_LINE_BYTES.Length);
				rs.Flush();
				
			}

			rs.Write(END_BOUNDARY_BYTES, 0, END_BOUNDARY_BYTES.Length);
			rs.Close();


			// The body is returned unparsed; callers such as UploadFileInChunks check it with
			// ValidateXml.
			using (WebResponse wr = httpObj.GetResponse())
			{
				Stream httpResponse = wr.GetResponseStream();
				StreamReader httpResponseReader = new StreamReader(httpResponse);
				string returnedXmlString = httpResponseReader.ReadToEnd();
				return returnedXmlString;
			}
		}
		#endregion
		#region Single Upload
		/// <summary>
		/// Uses a single part to upload the file.
		/// </summary>
		/// <param name="url">The url to post to</param>
		/// <param name="file">The full path and file name of the file to upload</param>
		/// <returns>The response text returned by the server</returns>
		public static string SinglePartUpload(string url, string file)
		{
			// Unlike the multipart path, a new boundary is made on each call.
			string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");


			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;
			httpWebRequest.Method = "POST";
			httpWebRequest.KeepAlive = true;
			httpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;

			byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
			string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\";filename=\"{1}\"\r\n Content-Type: application/octet-stream\r\n\r\n";

			//figure out how long the entire content is going to be
			long contentLength = (new FileInfo(file)).Length + boundarybytes.Length * 2 + 2;

			string formitem = string.Format(formdataTemplate, "file", file);
			byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
			// Adds the part header's UTF-8 length to the file and boundary lengths.
			httpWebRequest.ContentLength = contentLength + formitembytes.Length;

			//Write the boundary string to the request stream
			System.IO.Stream rs = httpWebRequest.GetRequestStream();
			rs.Write(boundarybytes, 0, boundarybytes.Length);
		
			// Formats the same values as the length calculation, so the bytes written match the
			// bytes counted.
			formitem = string.Format(formdataTemplate, "file", file);
			formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
			rs.Write(formitembytes, 0, formitembytes.Length);


			#region stream the file to the server
			//Open the file
			System.IO.FileStream fs = null;
			fs = new System.IO.FileStream(file, FileMode.Open, FileAccess.Read);
			//First read the file into the buffer and just output it
			byte[] buffer = new byte[4096];
			int bytesRead = 0;
			// Reads to end of file, so the body matches ContentLength only while the file keeps
			// the length FileInfo reported.
			while ((bytesRead = fs.Read(buffer, 0, buffer.Length)) != 0)
			{
				rs.Write(buffer, 0, bytesRead);
				rs.Flush();
			}

			#endregion

			#region cleanup
			//Write the trailing boundary
			boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
			// This closing boundary is the extra 2 bytes counted in contentLength.
			rs.Write(boundarybytes, 0, boundarybytes.Length);

			rs.Close();
			fs.Close();
			#endregion

			using (WebResponse wr = httpWebRequest.GetResponse())
			{
				Stream httpResponse = wr.GetResponseStream();
				StreamReader httpResponseReader = new StreamReader(httpResponse);
				string returnedXmlString = httpResponseReader.ReadToEnd();
				return returnedXmlString;
			}
		}
		#endregion

	}



	/// <summary>
	/// Describes one byte range of a stream to send as a single part; startPos and endPos are both
	/// inclusive.
	/// </summary>
	public class FilePart
	{
		public string filename;
		public long startPos;
		public long endPos;
		public long totalFileLength;
		public Stream binaryStream;

		public long Length
		{
			get
			{
				// Adds 1 because both ends are inclusive; a range of 8 to 9 is 2 bytes.
				return endPos - startPos + 1;
			}
		}
	}


}
