#!/usr/bin/env python3
"""Stand-in for the SmEth web service (and for a "what is my IP" page), on 127.0.0.1 only.

POST: parses the SmEthUpdateRequest XML it received, stores the body as OUT/<n>.xml, and appends
"ShopNumber=S Plus=P1,P2,..." to OUT/received.txt (and prints it). Answers --status (default 200).
GET:  answers "Current IP Address: <address>" with --ip, or the caller's address.
Start: python3 smeth_http.py [--port N] [--out DIR] [--status CODE] [--ip IP]
The first line printed is "PORT n" (n is chosen by the system when --port is 0).
"""
import argparse, http.server, os, sys, xml.etree.ElementTree as ET

p = argparse.ArgumentParser()
p.add_argument("--port", type=int, default=0)
p.add_argument("--out", default=".")
p.add_argument("--status", type=int, default=200)
p.add_argument("--ip", default=None)
a = p.parse_args()
os.makedirs(a.out, exist_ok=True)


def local(tag):
    return tag.rsplit("}", 1)[-1]


class Handler(http.server.BaseHTTPRequestHandler):
    count = 0

    def answer(self, code, text):
        body = text.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        self.answer(200, "Current IP Address: %s" % (a.ip or self.client_address[0]))

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", "0")))
        Handler.count += 1
        with open(os.path.join(a.out, "%d.xml" % Handler.count), "wb") as f:
            f.write(data)
        root = ET.fromstring(data.decode("utf-8-sig"))
        shop = next((e.text for e in root if local(e.tag) == "ShopNumber"), "")
        plus = [e.text for e in root.iter() if local(e.tag) == "PluNumber"]
        line = "ShopNumber=%s Plus=%s" % (shop, ",".join(plus))
        with open(os.path.join(a.out, "received.txt"), "a") as f:
            f.write(line + "\n")
        print(line, flush=True)
        self.answer(a.status, "<Result>%d</Result>" % a.status)

    def log_message(self, *args):
        pass


server = http.server.HTTPServer(("127.0.0.1", a.port), Handler)
print("PORT %d" % server.server_address[1], flush=True)
server.serve_forever()
