#!/usr/bin/env python3
"""Stand-in for the program's remote servers, which can't be had here.

It is reached as an HTTP proxy (http_proxy=http://127.0.0.1:PORT): the program keeps its own
fixed URLs under www.auth-server.example and this process answers them.

  /PcSoft/ChkAuthInfo.php, /PcSoft/UpdateChkAuthInfo.php   licence server: always refuses ("false")

Usage: python3 standin_server.py PORT
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs


class StandIn(BaseHTTPRequestHandler):
    def reply(self, text, status=200):
        body = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def form(self):
        length = int(self.headers.get("Content-Length") or 0)
        data = self.rfile.read(length).decode("utf-8") if length else ""
        return {k: v[0] for k, v in parse_qs(data, keep_blank_values=True).items()}

    def do_POST(self):
        path = urlsplit(self.path).path
        self.form()
        if path in ("/PcSoft/ChkAuthInfo.php", "/PcSoft/UpdateChkAuthInfo.php"):
            return self.reply("false")
        self.reply("not found", 404)

    def do_GET(self):
        self.reply("not found", 404)

    def log_message(self, fmt, *args):
        sys.stderr.write("standin: " + (fmt % args) + "\n")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), StandIn).serve_forever()
