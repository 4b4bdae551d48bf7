#!/usr/bin/env python3
"""Stand-in for the catalogue's download server (and for any other web host the program asks).

Serves the files of one folder on 127.0.0.1 for whatever host name a request names: the program
reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT), so
http://downloads.example/database.gdb is answered with FOLDER/database.gdb. A missing file gets
404; "/" gets the folder's listing.

    python3 stubs/server.py [PORT [FOLDER]]     (defaults: 8080, stubs/www)
"""
import functools, http.server, os, sys, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        # A proxy request names the whole address: keep only its path.
        return super().translate_path(urllib.parse.urlsplit(path).path or '/')


if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    folder = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'www')
    server = http.server.ThreadingHTTPServer(('127.0.0.1', port), functools.partial(Handler, directory=folder))
    print('serving', folder, 'on 127.0.0.1:%d' % port, flush=True)
    server.serve_forever()
