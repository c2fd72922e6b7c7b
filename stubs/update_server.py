#!/usr/bin/env python3
"""Stand-in for the vendor's web server, which can't be had here: the program asks it for the
version descriptor (/versions.xml) and sends it the usage report (/soft_audience.php) at start.

It serves /versions.xml from the descriptor file it is given, and records the parameters of each
/soft_audience.php request, one JSON object a line, to its standard output and to --log if given,
answering with a small XML document. It listens on 127.0.0.1 only; --port 0 takes a free port.
The first line it prints is "listening on 127.0.0.1:PORT".
"""
import argparse
import json
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('--port', type=int, default=8765)
    parser.add_argument('--versions', required=True, help='the XML descriptor served as /versions.xml')
    parser.add_argument('--log', help='file the usage reports are appended to')
    args = parser.parse_args()

    class Handler(BaseHTTPRequestHandler):
        def do_GET(self):
            url = urlparse(self.path)
            if url.path == '/versions.xml':
                with open(args.versions, 'rb') as f:
                    self.answer(f.read())
            elif url.path == '/soft_audience.php':
                report = {name: values[-1] for name, values in parse_qs(url.query, keep_blank_values=True).items()}
                line = json.dumps(report)
                print(line, flush=True)
                if args.log:
                    with open(args.log, 'a') as f:
                        f.write(line + '\n')
                self.answer(b'<?xml version="1.0"?><audience status="recorded"/>')
            else:
                self.send_error(404)

        def answer(self, body):
            self.send_response(200)
            self.send_header('Content-Type', 'text/xml')
            self.send_header('Content-Length', str(len(body)))
            self.end_headers()
            self.wfile.write(body)

    server = HTTPServer(('127.0.0.1', args.port), Handler)
    print('listening on 127.0.0.1:%d' % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
