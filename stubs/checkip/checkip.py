"""Stand-in for the maker's check-IP page: an HTTP server on 127.0.0.1 that answers
GET /checkip.php with the caller's address, taken from the connection, as the page's text.

Usage: python3 checkip.py PORT
"""
import http.server
import sys


class CheckIP(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path.split("?")[0] != "/checkip.php":
            self.send_error(404)
            return
        body = self.client_address[0].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


http.server.HTTPServer(("127.0.0.1", int(sys.argv[1])), CheckIP).serve_forever()
