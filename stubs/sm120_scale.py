#!/usr/bin/env python3
"""Stand-in for an SM-120 scale on its TCP record port, on 127.0.0.1 only.

Keeps the records of each file type (the byte after the command) in memory and answers requests
the way the 001 driver reads them. Requests carry no header: a command byte, the file-type byte,
then for SendRecord a record (4 BCD bytes of number, 2 bytes big-endian length of the whole record,
the text, CR LF) and for DeleteRecord/RetrieveRecord/GetRecordsFromIndex 4 BCD bytes of number.
Replies go out in one write: 0x06 for done, a record, or a status byte: e0 read error, e1 write or
delete error, e2 no data, e3 out of memory. File type 00 (unknown to the driver) is an error.
Start: python3 sm120_scale.py [--port N] [--limit N] [--spec FILE] [--no-data HEX]
  --limit  records each file holds (default 1000); one more gives e3.
  --no-data  the no-data reply in hex (default e2); 00 answers with a lone zero byte, which the
           driver also reads as no data.
  --spec   seeds the specification file (type 0x2D) with lines "number;text" (UTF-8; the scale
           keeps Latin-1, other letters become "?").
The first line printed is "PORT n" (n is chosen by the system when --port is 0).
"""
import argparse, socketserver, sys, threading

SEND, DELETE, DELETE_ALL, RETRIEVE, FROM_INDEX = 0x01, 0x02, 0x03, 0x04, 0x05
OK, READ_ERR, WRITE_ERR, NO_MEMORY = b"\x06", b"\xe0", b"\xe1", b"\xe3"
SPEC_FILE = 0x2D

p = argparse.ArgumentParser()
p.add_argument("--port", type=int, default=0)
p.add_argument("--limit", type=int, default=1000)
p.add_argument("--spec", default=None)
p.add_argument("--no-data", default="e2")
a = p.parse_args()
NO_DATA = bytes.fromhex(a.no_data)

files = {}  # file type -> {number: record bytes}
lock = threading.Lock()


def bcd(n):
    s = "%08d" % n
    return bytes(int(s[i:i + 2], 16) for i in range(0, 8, 2))


def from_bcd(b):
    return int(b.hex()) if b.hex().isdigit() else None


def record(n, text):
    body = text.encode("latin-1", "replace") + b"\r\n"
    return bcd(n) + (6 + len(body)).to_bytes(2, "big") + body


if a.spec:
    with open(a.spec, encoding="utf-8") as f:
        for line in f:
            if line.strip():
                n, text = line.rstrip("\r\n").split(";", 1)
                files.setdefault(SPEC_FILE, {})[int(n)] = record(int(n), text)


def answer(cmd, ft, n, rec):
    store = files.setdefault(ft, {})
    if cmd == SEND:
        if ft == 0 or n is None or len(rec) < 8 or not rec.endswith(b"\r\n"):
            return WRITE_ERR
        if n not in store and len(store) >= a.limit:
            return NO_MEMORY
        store[n] = rec
        return OK
    if cmd in (DELETE, DELETE_ALL):
        if ft == 0:
            return WRITE_ERR
        if cmd == DELETE_ALL:
            store.clear()
            return OK
        return OK if store.pop(n, None) is not None else NO_DATA
    if ft == 0 or n is None:
        return READ_ERR
    if cmd == RETRIEVE:
        return store.get(n, NO_DATA)
    later = [k for k in store if k > n]
    return store[min(later)] if later else NO_DATA


class Handler(socketserver.BaseRequestHandler):
    def read(self, count):
        data = b""
        while len(data) < count:
            part = self.request.recv(count - len(data))
            if not part:
                raise EOFError
            data += part
        return data

    def handle(self):
        try:
            while True:
                cmd, ft = self.read(2)
                n, rec = None, b""
                if cmd == SEND:
                    head = self.read(6)
                    rec = head + self.read(max(int.from_bytes(head[4:6], "big") - 6, 0))
                    n = from_bcd(head[:4])
                elif cmd in (DELETE, RETRIEVE, FROM_INDEX):
                    n = from_bcd(self.read(4))
                elif cmd != DELETE_ALL:
                    return
                with lock:
                    reply = answer(cmd, ft, n, rec)
                self.request.sendall(reply)
        except (EOFError, ConnectionError):
            pass


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


srv = Server(("127.0.0.1", a.port), Handler)
print("PORT %d" % srv.server_address[1], flush=True)
srv.serve_forever()
