#!/usr/bin/env python3
# Stand-in for the web servers ArrangePad downloads from: the update check reads
# http://www.arrangepad.example/publish/ArrangePad.application (the ClickOnce deployment manifest), and
# FormInstallMuseScore downloads https://www.downloads.example/musescore/MuseScore-setup.exe (here: the score viewer stand-in).
# It listens on 127.0.0.1 only and answers as an HTTP proxy: the program keeps its fixed addresses and is
# pointed here by the proxy setting (http_proxy=http://127.0.0.1:PORT, or <defaultProxy> in the .exe.config).
# It forwards nothing: a request for http://HOST/PATH is answered with the file ROOT/HOST/PATH, else 404.
# An https address comes as CONNECT HOST:443: the tunnel is answered here over TLS with cert.pem (a certificate
# made for this stand-in, for www.downloads.example only; the client trusts it with `cert-sync --user cert.pem`).
# Usage: updateserver.py [--port N] [--root DIR]   (port 0 = any free port; the port is printed first)
import argparse
import http.server
import os
import ssl
import sys
import urllib.parse

here = os.path.dirname(os.path.abspath(__file__))
ap = argparse.ArgumentParser()
ap.add_argument("--port", type=int, default=8080)
ap.add_argument("--root", default=os.path.join(here, "site"))
args = ap.parse_args()
root = os.path.abspath(args.root)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(here, "cert.pem"), os.path.join(here, "key.pem"))


class Handler(http.server.BaseHTTPRequestHandler):
    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        Handler(context.wrap_socket(self.connection, server_side=True), self.client_address, self.server)
        self.close_connection = True

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "").split(":")[0]
        path = os.path.normpath(os.path.join(root, host, urllib.parse.unquote(url.path).lstrip("/")))
        if not path.startswith(root + os.sep) or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, fmt, *a):
        sys.stderr.write("updateserver: " + (fmt % a) + "\n")


server = http.server.HTTPServer(("127.0.0.1", args.port), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
