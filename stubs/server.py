"""Stand-in for ShareCapture's public share and update server (PublicServer in
ShareCapture.exe.config), bound to 127.0.0.1.

    python3 stubs/server.py [PORT] [FOLDER]        (defaults: 8080, run/share)

POST /upload/NAME   stores the uploaded part's bytes as FOLDER/NAME (HTTPUpload.SinglePartUpload)
GET /NAME           returns FOLDER/NAME, 404 when there is none; this also serves the update
                    files: version, ShareCapture.exe and ShareCapture.exe.config
POST /Upload.ashx?uploadToken=T&destFolderPath=D
                    writes the part at its Content-Range start into FOLDER/D/(file name) and
                    answers with a ResponseCode (HTTPUpload.UploadFileInChunks)
"""
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlparse

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
FOLDER = sys.argv[2] if len(sys.argv) > 2 else "run/share"


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body):
        self.send_response(code)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        path = os.path.join(FOLDER, os.path.basename(unquote(urlparse(self.path).path)))
        if not os.path.isfile(path):
            return self.reply(404, b"not found")
        with open(path, "rb") as f:
            self.reply(200, f.read())

    def read_part(self):
        """The header and bytes of the one part of a multipart/form-data body."""
        boundary = self.headers["Content-Type"].split("boundary=")[1].encode()
        body = self.rfile.read(int(self.headers["Content-Length"]))
        start = body.index(b"--" + boundary + b"\r\n") + len(boundary) + 4
        end_of_header = body.index(b"\r\n\r\n", start)
        return body[start:end_of_header].decode(), body[end_of_header + 4:body.rindex(b"\r\n--" + boundary)]

    def do_POST(self):
        url = urlparse(self.path)
        header, data = self.read_part()
        if url.path.startswith("/upload/"):
            with open(os.path.join(FOLDER, os.path.basename(unquote(url.path))), "wb") as f:
                f.write(data)
            return self.reply(200, b"OK")
        if url.path != "/Upload.ashx":
            return self.reply(404, b"not found")
        query = parse_qs(url.query)
        first, last, _ = map(int, re.search(r"Content-Range: (\d+)-(\d+)/(\d+)", header).groups())
        if not query.get("uploadToken"):
            code = 1
        elif last - first + 1 != len(data):
            code = 2
        else:
            code = 0
            folder = os.path.join(FOLDER, query.get("destFolderPath", [""])[0])
            path = os.path.join(folder, re.split(r"[\\/]", re.search(r'filename="([^"]*)"', header).group(1))[-1])
            os.makedirs(folder, exist_ok=True)
            with open(path, "r+b" if first and os.path.exists(path) else "wb") as f:
                f.seek(first)
                f.write(data)
        self.reply(200, b"<Response><ResponseCode>%d</ResponseCode></Response>" % code)


if __name__ == "__main__":
    os.makedirs(FOLDER, exist_ok=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
