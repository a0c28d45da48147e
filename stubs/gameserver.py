#!/usr/bin/env python3
"""Stand-in for the game server that raltarex.PassComment.PostAction posts to (the real one cannot be had).

It does the work for real: `requestSessionKey` checks the signature and issues a 36-character session key,
`register` checks the key and the signature and remembers the player names it registered
(registerResult 1 for a new name, 2 for a known one). Usage: gameserver.py PORT
"""
import hashlib
import sys
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SECRET = "api_secret_01"
sessions = set()
players = set()


def md5(text):
    return hashlib.md5(text.encode("utf-8")).hexdigest()


def fields(body):
    return dict(pair.split("=", 1) for pair in body.split("&") if "=" in pair)


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8", "replace")
        unsigned, _, sig = body.rpartition("sig=")
        args = fields(body)
        method = args.get("method")
        if method == "requestSessionKey" and sig == md5(unsigned + SECRET):
            key = str(uuid.uuid4())
            sessions.add(key)
            answer = "<sessionkey>%s</sessionkey>" % key
        elif method == "register" and sig == md5(unsigned[:-1] + "&" + SECRET) and args.get("sessionKey") in sessions:
            name = args.get("playerName", "")
            answer = "<registerResult>%d</registerResult>" % (2 if name in players else 1)
            players.add(name)
        else:
            answer = "<error>bad request or signature</error>"
        data = ('<?xml version="1.0" encoding="utf-8"?><response>%s</response>' % answer).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
