/*
 * Tests HTTPUpload's chunked upload against a local server, and ValidateXml's check of the reply's
 * ResponseCode.
 */
using System;
using System.IO;
using ShareCapture.FileTransfer;
using Xunit;

namespace Tests
{
    public class HTTPUploadTests
    {
        [Fact]
        public void UploadFileInChunks_reassembles_the_file_and_a_refused_chunk_throws()
        {
            using (Server server = new Server())
            {
                string file = Path.Combine(Server.TempFolder(), "ten.bin");
                // Ten bytes with a chunk size of 4 are sent as chunks of 4, 4 and 2.
                File.WriteAllBytes(file, new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 });

                // The folder's '&', '=' and '#' reach the server as they are
                HTTPUpload.UploadFileInChunks(server.Address, "token", "a&b=c#d", file, 4);
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(server.Folder, "a&b=c#d", "ten.bin")));

                // With an empty token the server refuses, and the thrown message carries the
                // reply's actual code, 1.
                Exception refused = Assert.Throws<Exception>(() => HTTPUpload.UploadFileInChunks(server.Address, "", "chunks", file, 4));
                Assert.Contains("Actual: 1", refused.Message);
            }
        }

        [Theory]
        [InlineData("<Response><ResponseCode>2</ResponseCode></Response>")]
        [InlineData("not xml")]
        [InlineData("<Response><Other>0</Other></Response>")]
        public void ValidateXml_throws_unless_the_ResponseCode_is_the_expected_one(string reply)
        {
            // Expecting 0, a reply of 0 passes; each inline reply, with another code, text that is
            // not XML, or no ResponseCode element, must throw.
            HTTPUpload.ValidateXml(0, "<Response><ResponseCode>0</ResponseCode></Response>");
            Assert.Throws<Exception>(() => HTTPUpload.ValidateXml(0, reply));
        }
    }
}
