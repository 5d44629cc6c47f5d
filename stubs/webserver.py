#!/usr/bin/env python3
"""Stand-in for the web servers that Dallavel Manager reads (its game repository, its version
check and its update): a small HTTP server on 127.0.0.1 that the program reaches through the
http_proxy setting. A proxied request carries the whole address; each is answered from the file
<root>/<host>/<path>, 404 where there is none.
Usage: webserver.py [port] [root]   (defaults: 8080 and the web folder beside this file)"""
import http.server
import os
import sys
import urllib.parse

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
ROOT = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "web")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "").split(":")[0]
        path = os.path.join(ROOT, host, urllib.parse.unquote(url.path).lstrip("/"))
        if not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
